/*
 * Wraps a card's sub-prefab, loaded through the game resource core from the asset path and object
 * name given to the constructor, and keeps the id of the card it belongs to. The show, hide,
 * discard and init hooks add nothing.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 卡牌显示new标签
/// </summary>
public class WCGGGUICardCommonNewTag : GarvaFen._ATALSubPrefabObj<ALBasicSubPrefabMono>
{
    string m_sAssetPath;
    string m_sObjName;
    /// <summary>
    /// Holds -1 until the constructor stores the given id, which cardId then returns unchanged.
    /// </summary>
    long m_lCardId = -1;

    public WCGGGUICardCommonNewTag(WCGCommonAssetPathInfo _assetPathInfo, Transform _parent , long _cardId) : base(_parent)
    {
        m_sAssetPath = _assetPathInfo.assetPath;
        m_sObjName = _assetPathInfo.wndObjName;
        m_lCardId = _cardId;
    }

    public long cardId
    {
        get
        {
            return m_lCardId;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return m_sAssetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return m_sObjName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onHide()
    {
    }

    protected override void _onShow()
    {
    }
    protected override void _onInitDone()
    {
    }
}
