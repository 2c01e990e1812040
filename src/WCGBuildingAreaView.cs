/*
 * Tints placement-preview sprites by whether the spot is walkable and inside the allowed range.
 * WCGBuildingAreaView forwards each check to every non-null WCGBuildingAreaViewItemInfo, which
 * picks one of its three colours.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using GarvaFen;


[Serializable]
public class WCGBuildingAreaViewItemInfo
{
    public SpriteRenderer chgColorSprite;

    public Color canBuildColor;
    public Color canNotBuildColor;
    public Color canBuildNotTrueAreaColor;

    /// <summary>
    /// Walkability wins over range: unwalkable ground shows canNotBuildColor in or out of range.
    /// canBuildNotTrueAreaColor is used only for walkable ground out of range.
    /// </summary>
    public void changeViewColor(bool _walkable, bool _inRange, EWCGMoveType _movetype)
    {
        if (_walkable && _inRange)
        {
            _chgColor(canBuildColor);
            return;
        }
        if (!_walkable)
        {
            _chgColor(canNotBuildColor);
            return;
        }

        if (!_inRange)
        {
            _chgColor(canBuildNotTrueAreaColor);
            return;
        }
    }

    protected void _chgColor(Color _color)
    {
        if (null == chgColorSprite)
        {
            return;
        }

        // Skips the write when the sprite already has this colour.
        if (chgColorSprite.color == _color)
        {
            return;
        }

        ALUGUICommon.setUIObjColor(chgColorSprite, _color);
    }
}




public class WCGBuildingAreaView : MonoBehaviour
{
    public List<WCGBuildingAreaViewItemInfo> chgColorSpriteList;

    public void changeViewColor(bool _walkable, bool _inRange, EWCGMoveType _movetype)
    {
        for (int i = 0; i < chgColorSpriteList.Count; i++)
        {
            if (null == chgColorSpriteList[i])
            {
                continue;
            }

            chgColorSpriteList[i].changeViewColor(_walkable, _inRange, _movetype);
        }
    }


    public void setLayer(int _layer)
    {
        for (int i = 0; i < chgColorSpriteList.Count; i++)
        {
            if (null != chgColorSpriteList[i].chgColorSprite)
            {
                chgColorSpriteList[i].chgColorSprite.gameObject.layer = _layer;
            }
        }
    }
}
