/*
 * Draws one lineup slot with an actor's icon (or its skin's icon), a level label and, in one path,
 * a quality frame. It remembers the actor and skin it was given, so the grid can match it by
 * actorID and swap the skin later through refreshTexture. Texture wrappers are created when the
 * window finishes initialising. A reset frees only the icon texture.
 */
using System;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndTeamLineupGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoTeamLineupGridItem>
{
    private WCGGuiWndTexture _m_wRowImage;
    private WCGGuiWndSprite _m_wQualityImage;
    private WCGActorRefObj _m_dActorRef;
    private WCGSkinRefObj _m_dSkinRef;

    public WCGGGUIWndTeamLineupGridItem(WCGGGUIMonoTeamLineupGridItem _wnd)
        : base(_wnd)
    {
    }

    /// <summary>
    /// Returns 0 when no skin is set, which covers both the default look and an item that was never
    /// filled.
    /// </summary>
    public long skinID
    {
        get
        {
            return _m_dSkinRef == null ? 0 : _m_dSkinRef.id;
        }
    }

    /// <summary>
    /// Returns 0 until one of the setItemInfo overloads has stored an actor. The grid compares this
    /// value with the changed skin's actor.
    /// </summary>
    public long actorID
    {
        get
        {
            return _m_dActorRef == null ? 0 : _m_dActorRef.id;
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wRowImage != null)
        {
            _m_wRowImage.discard();
        }
        _m_wRowImage = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wRowImage != null)
        {
            _m_wRowImage.discardTexture();
        }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        _m_wRowImage = new WCGGuiWndTexture(wnd.icon);
        _m_wQualityImage = new WCGGuiWndSprite(wnd.quality);
    }

    public void setItemInfo(WCGTeamMemberLineUpActorInfo _info, bool _isEquitableArena = false)
    {
        if (_info == null || _info.ActorRefObj == null)
        {
            return;
        }

        _m_dActorRef = _info.ActorRefObj;

        int cardLevel = _info.Level;

        WCGActorQualityRefObj actorQualityRef =
           WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((Int32)_m_dActorRef.quality);
        // In the equitable arena, the card's level is replaced by the fixed level for its quality.
        // The quality bonus is then added in both cases.
        if (_isEquitableArena && actorQualityRef != null)
        {
            cardLevel = actorQualityRef.equitable_arena_lv;
        }

        // If getSkinInfo returns null, the actor's default icon is used.
        _m_dSkinRef = _m_dActorRef.getSkinInfo(_info.SkinPropertyID);

        _setIcon(_m_dSkinRef == null ? _m_dActorRef.icon : _m_dSkinRef.texIcon);
        // Level 4 with quality_lv_add 3 shows 7. If no quality entry is found, the level shows as
        // is.
        _setLevel(cardLevel + (actorQualityRef == null ? 0 : actorQualityRef.quality_lv_add));
    }

    public void refreshTexture(WCGSkinRefObj _skinRef)
    {
        // Skips the redraw when no actor is set or when the skin is the same object. Passing null
        // goes back to the actor's default icon.
        if (_m_dActorRef == null || _m_dSkinRef == _skinRef)
        {
        	return;
        }

        _m_dSkinRef = _skinRef;
        _setIcon(_m_dSkinRef == null ? _m_dActorRef.icon:_m_dSkinRef.texIcon);
    }

    public void setItemInfo(WCGActorRefObj _actorRefObj, int _cardLevel,long _skinPropertyID)
    {
        if (_actorRefObj == null)
        {
            return;
        }

        _m_dActorRef = _actorRefObj;
        WCGSkinRefObj skinRef = _actorRefObj.getSkinInfo(_skinPropertyID);
        _m_dSkinRef = skinRef;

        WCGActorQualityRefObj actorQualityRef =
           WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((Int32)_m_dActorRef.quality);

         _setIcon(_m_dSkinRef == null ? _m_dActorRef.icon:_m_dSkinRef.texIcon);
         _setLevel(actorQualityRef == null ? _cardLevel : _cardLevel + actorQualityRef.quality_lv_add);

        // _setQuality is called only by this overload, so the quality frame is set only for items
        // filled from simple actor records.
        _setQuality(_m_dActorRef);

    }

    private void _setIcon(WCGGTextureIndex _texIndex)
    {

        if (_m_wRowImage != null)
        {
            _m_wRowImage.setTexture(_texIndex);
        }
    }

    private void _setLevel(int _cardLevel)
    {
        ALUGUICommon.setLabelTxt(wnd.txtCardLevel, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _cardLevel)); 
    }

    private void _setQuality(WCGActorRefObj _actorRefObj)
    {
        if (_actorRefObj == null)
        {
            return;
        }

        var actorQualityRef = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((Int32)_actorRefObj.quality);

        if (actorQualityRef != null && _m_wQualityImage != null)
        {
            // Heroes and hero buildings use the quality's hero frame. All other actor types use
            // the normal frame.
            if (_actorRefObj.actor_type == EWCGActorType.HERO || _actorRefObj.actor_unit_type == EWCGActorUnitType.HEROBUILDING)
            {
                _m_wQualityImage.setTexture(actorQualityRef.icon_hero);
            }
            else
            {
                _m_wQualityImage.setTexture(actorQualityRef.icon);
            }
            
        }
    }
}
