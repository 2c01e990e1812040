/*
 * Draws one choice on a random-pick grid, either a card (hero or non-hero) or a race. It sends a
 * choose-card or choose-race request when clicked. The grid calls setItemInfo or setRaceInfo, and
 * that call sets _is_race, which decides the request the button sends. Texture and sprite wrappers
 * are built when the window finishes initialising. A reset releases only their textures, while a
 * discard releases the wrappers themselves.
 */
using System;
using GarvaFen;

public class WCGGGUIWndRandomCardsGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoRandomCardsGridItem>
{
    private WCGGuiWndTexture _m_wRowImage_hero;
    private WCGGuiWndTexture _m_wRowImage_card;
    private WCGGuiWndSprite _m_wSprite;
    /// <summary>
    /// The card's position in the grid. It stays -1 until setItemInfo runs and is the value sent
    /// with the choose-card request.
    /// </summary>
    private int _m_index = -1;

    /// <summary>
    /// Set by whichever setter ran last, and read in _onClickBtn to choose between the race request
    /// and the card request.
    /// </summary>
    private bool _is_race;
    private int _m_raceId = -1;

    public WCGGGUIWndRandomCardsGridItem(WCGGGUIMonoRandomCardsGridItem _wnd): base(_wnd)
    {
    }

    protected override void _onDiscard()
    {
        if (_m_wRowImage_hero != null)
        {
            _m_wRowImage_hero.discard();
        }
        _m_wRowImage_hero = null;

        if (_m_wRowImage_card != null)
        {
            _m_wRowImage_card.discard();
        }
        _m_wRowImage_card = null;

        if (_m_wSprite != null)
        {
            _m_wSprite.discard();
        }
        _m_wSprite = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        // Frees the loaded textures but keeps the wrapper objects, so the item can be filled again
        // without being set up again.
        if (_m_wRowImage_hero != null)
        {
            _m_wRowImage_hero.discardTexture();
        }

        if (_m_wRowImage_card != null)
        {
            _m_wRowImage_card.discardTexture();
        }

        if (_m_wSprite != null)
        {
            _m_wSprite.discardTexture();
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
        // Hero cards and other cards use separate texture slots, and races use the sprite. Each
        // setter then turns on only the matching group.
        _m_wRowImage_hero = new WCGGuiWndTexture(wnd.texHeroIcon);
        _m_wRowImage_card = new WCGGuiWndTexture(wnd.texIcon);
        _m_wSprite = new WCGGuiWndSprite(wnd.icon);
        ALUGUICommon.combineBtnClick(wnd.btn, _onClickBtn);  
    }

    private void _onClickBtn(UnityEngine.GameObject _go)
    {
        if (_is_race)
        {
            // A race pick sends the race id, and a card pick sends the grid index rather than an
            // actor id.
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_017_CasualOp.make_005_ReqChooseRace(_m_raceId));
        }
        else
        {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_017_CasualOp.make_004_ReqChooseCard(_m_index));
        }
        
    }

    public void setItemInfo(WCGTeamMemberLineUpActorInfo _info, int _index, bool _isEquitableArena = false)
    {
        if (_info == null || _info.ActorRefObj == null)
        {
        	return;
        }
        _is_race = false;
        var cardLevel = _info.Level;
        _m_index = _index;

        WCGActorQualityRefObj actorQualityRef =
            WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((Int32)_info.ActorRefObj.quality);
        if (_isEquitableArena && actorQualityRef != null)
        {
            // In the equitable arena, the card's own level is replaced by the fixed level for its
            // quality before the bonus is added in setInfoInfo.
            cardLevel = actorQualityRef.equitable_arena_lv;
        }

        setInfoInfo(_info.ActorRefObj.icon, cardLevel, actorQualityRef, _info.ActorRefObj.actor_type == EWCGActorType.HERO);
    }

    public void setRaceInfo(int _raceId)
    {
        // An unknown race id returns before _is_race changes, so the item keeps whatever mode and
        // data it had before.
        var _levelData = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_raceId); 
        if (_levelData == null)
        {
        	return;
        }
        _is_race = true;
        _m_raceId = _raceId;


        ALUGUICommon.setGameObjEnable(wnd.heroGo, false);
        ALUGUICommon.setGameObjEnable(wnd.itemGo, true);

        ALUGUICommon.setLabelTxt(wnd.txtNum,WCGSingleton<WCGTextTranslate>.instance.getLanguage(_levelData.race_name));

        if(_m_wSprite!=null)
            _m_wSprite.setTexture(_levelData.race_icon);
    }


    public void setInfoInfo(WCGGTextureIndex _texIndex, int _cardLevel, WCGActorQualityRefObj _actorQualityRef,bool _isHero)
    {
        // The shown level is the base level plus the quality bonus. Level 5 with quality_lv_add 2
        // shows 7. In the arena, with equitable_arena_lv 10, it shows 12.
        var resultCardLevel = _cardLevel + (_actorQualityRef == null ? 0 : _actorQualityRef.quality_lv_add);
        // Heroes use the hero texture and label in heroGo. Other cards use itemGo. Only one of the
        // two groups is left enabled.
        if (_isHero)
        {
            
            if (_m_wRowImage_hero != null)
            {
                _m_wRowImage_hero.setTexture(_texIndex);
            }
            ALUGUICommon.setLabelTxt(wnd.txtHeroNum, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", resultCardLevel));
            
            ALUGUICommon.setGameObjEnable(wnd.heroGo, true);
            ALUGUICommon.setGameObjEnable(wnd.itemGo, false);
        }
        else
        {
            
            if (_m_wRowImage_card != null)
            {
                _m_wRowImage_card.setTexture(_texIndex);
            }
            ALUGUICommon.setLabelTxt(wnd.txtNum, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", resultCardLevel));

            ALUGUICommon.setGameObjEnable(wnd.heroGo, false);
            ALUGUICommon.setGameObjEnable(wnd.itemGo, true);
        }
    }
}
