/*
 * Shows the skill part of the first-unlock screen. setCardInfo shows the active skill button for
 * hero cards only and fills the talent grid from the card's actor and card levels. While the
 * window is shown, it listens for ON_SELECT_VIEW_SKILL_DETAIL. Clicking the active skill sends
 * that message with the card id, level, skill and screen position, and the handler toggles the
 * detail popup through the queue manager. ShowCardInfoImmediately is called from
 * WCGGGUIWndCardFirstUnlock when the user skips the unlock animation.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIWndCardFirstUnlockSkillInfo : _AWCGGGUIBasicWnd<WCGGGUIMonoCardFirstUnlockSkillInfo>
{
    private WCGGGUIWndCardTalentGrid _m_wTalentSubWnd;
    private WCGGuiWndSprite _m_wActiveSkillIcon;

    private WCGCardInfo _m_ciCardInfo;
    private LANRARIASkillRefObj _m_srActiveSkillRef;
    /// <summary>
    /// The skill whose detail popup was last requested. _onViewCardInfoSkillDetail compares against
    /// it to decide between toggling and replacing the popup.
    /// </summary>
    private LANRARIASkillRefObj _m_srSelectSkillRef;

    #region 单例

    private static WCGGGUIWndCardFirstUnlockSkillInfo _g_instance = new WCGGGUIWndCardFirstUnlockSkillInfo();

    protected WCGGGUIWndCardFirstUnlockSkillInfo()
        : base(EALUIWndLayer.ADDITION)
    {
    }

    public static WCGGGUIWndCardFirstUnlockSkillInfo instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndCardFirstUnlockSkillInfo();
            }

            return _g_instance;
        }
    }

    #endregion

    public LANRARIASkillRefObj activeSkill
    {
        get
        {
            return _m_srActiveSkillRef;
        }
    }
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoCardFirstUnlockSkillInfo.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoCardFirstUnlockSkillInfo.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        // Registered on show and removed on hide, so detail requests are handled only while this
        // window is visible.
        WinMsg.RegisterMsg(WinMsgType.ON_SELECT_VIEW_SKILL_DETAIL, _onViewCardInfoSkillDetail);
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_SELECT_VIEW_SKILL_DETAIL, _onViewCardInfoSkillDetail);
    }

    protected override void _onReset()
    {
        if (null != _m_wActiveSkillIcon)
        {
            _m_wActiveSkillIcon.discardTexture();
        }

        if (null != _m_wTalentSubWnd)
        {
            _m_wTalentSubWnd.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wActiveSkillIcon)
        {
            _m_wActiveSkillIcon.discard();
        }

        _m_wActiveSkillIcon = null;

        if (null != _m_wTalentSubWnd)
        {
            _m_wTalentSubWnd.discard();
        }
        
        _m_wTalentSubWnd = null;
        
        _m_ciCardInfo = null;
        _m_srActiveSkillRef = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        ALUGUICommon.combineBtnClick(wnd.btnActiveSkill, _onClickActiveSkillBtn);

        if (null != wnd.imgActiveSkill)
        {
            _m_wActiveSkillIcon = new WCGGuiWndSprite(wnd.imgActiveSkill);
        }
        if (null != wnd.imgActiveSkill)
        {
            _m_wActiveSkillIcon = new WCGGuiWndSprite(wnd.imgActiveSkill);
        }
        
        if (null != wnd.monoTalentGrid)
        {
            _m_wTalentSubWnd = new WCGGGUIWndCardTalentGrid(wnd.monoTalentGrid, EWCGGUIActorTalentUIType.CARD_DETAIL);
        }
    }

    public void refreshCard(WCGCardInfo _cardInfo)
    {
        // A missing card or actor reference resets the window instead of showing stale data.
        if (null == _cardInfo || null == _cardInfo.actorRef)
        {
            resetWnd();
            return;
        }
        
        setCardInfo(_cardInfo);
    }
    
    /// <summary>
    /// Stores the argument even when it is null, so later calls to ShowCardInfoImmediately and the
    /// button handlers see no card.
    /// </summary>
    public void setCardInfo(WCGCardInfo _cardInfo)
    {
        _m_ciCardInfo = _cardInfo;
        if (null == _m_ciCardInfo)
        {
            return;
        }
        
        _showActiveSkillIcon();
        
        if (null != _m_wTalentSubWnd)
        {
            _m_wTalentSubWnd.showWnd();
            _m_wTalentSubWnd.setItemsList(_cardInfo.actorLevel, _cardInfo.cardLevel);
        }
    }

    /// <summary>
    /// Does nothing until a card has been set. Otherwise it stops any running unlock clip and jumps
    /// straight to idle_skill.
    /// </summary>
    public void ShowCardInfoImmediately()
    {
        if (null == _m_ciCardInfo)
        {
            return;
        }
        
        if (null == wnd.animUnlock)
        {
            return;
        }
        
        if (wnd.animUnlock.isPlaying)
        {
            wnd.animUnlock.Stop();
        }
        
        wnd.animUnlock.Play("idle_skill");
    }

    private void _showActiveSkillIcon()
    {
        // Without actorLevel there is no active skill id to look up, so the button state is left
        // as it was.
        if (null == wnd || null == _m_ciCardInfo || null == _m_ciCardInfo.actorLevel)
        {
            return;
        }
        
        if(_m_ciCardInfo.actorRef.actor_type == EWCGActorType.HERO)
        {
            ALUGUICommon.setGameObjEnable(wnd.activeSkill, true);
            _m_srActiveSkillRef = WCGSingleton<WCGRefCoreMgr>.instance.skillMap.getRef(_m_ciCardInfo.actorLevel.activeSkillId);
            // First enabled, then disabled again when the skill id has no reference entry.
            ALUGUICommon.setGameObjEnable(wnd.activeSkill, null != _m_srActiveSkillRef);
            
            if (null != _m_srActiveSkillRef && null != _m_wActiveSkillIcon)
            {
                _m_wActiveSkillIcon.showWnd();
                _m_wActiveSkillIcon.setTexture(_m_srActiveSkillRef.icon);
                ALUGUICommon.setLabelTxt(wnd.txtActiveSkill, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_srActiveSkillRef.name));
            }
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.activeSkill, false);
        }
    }

    private void _onClickCloseBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNodeByType(typeof(WCGGUIWndQueueCardUnlockSkillDetailNode));
    }
    
    private void _onClickActiveSkillBtn(GameObject _go)
    {
        if (null == _m_ciCardInfo || null == _m_srActiveSkillRef)
        {
            return;
        }

        // The button's world position is turned into screen space with the canvas camera;
        // _setWndPos in the detail window converts it back to place the popup.
        Vector2 btnPos = RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, wnd.btnActiveSkill.transform.position);

        WinMsg.SendMsg(WinMsgType.ON_SELECT_VIEW_SKILL_DETAIL, _m_ciCardInfo.cardId, _m_ciCardInfo.cardLevel, _m_srActiveSkillRef, btnPos);
    }

    /// <summary>
    /// Acts only on the card currently shown. A matching active skill goes through the same path as
    /// a button click, and any other id goes to the talent grid.
    /// </summary>
    public void openCardSkillTip(long _cardId, long _skillRefId)
    {
        if (null == _m_ciCardInfo || _m_ciCardInfo.cardId != _cardId)
        {
            return;
        }
        
        if (null != _m_srActiveSkillRef && _m_srActiveSkillRef.id == _skillRefId)
        {
            _onClickActiveSkillBtn(null);
            return;
        }
        
        if (null == _m_wTalentSubWnd)
        {
            return;
        }
        
        _m_wTalentSubWnd.openCardSkillTip(_skillRefId);
    }
    private void _onViewCardInfoSkillDetail(params object[] _objs)
    {
        // The payload is unboxed in the order SendMsg uses: long, int, skill, Vector2. A sender
        // boxing a different numeric type here throws InvalidCastException.
        long cardId = (long)_objs[0];
        int cardLevel = (int)_objs[1];
        LANRARIASkillRefObj skillRef = (LANRARIASkillRefObj)_objs[2];
        Vector2 showPos = (Vector2)_objs[3];

        // Clicking the same skill closes its popup if it is open, or reopens it otherwise. A
        // different skill closes any open popup and opens its own.
        if (ReferenceEquals(_m_srSelectSkillRef, skillRef))
        {
            if (WCGGGUIWndCardFirstUnlockSkillDetail.instance.isShow)
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNodeByType(typeof(WCGGUIWndQueueCardUnlockSkillDetailNode));
                _m_srSelectSkillRef = null;
            }
            else
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueCardUnlockSkillDetailNode(cardId, cardLevel, skillRef, showPos));
                _m_srSelectSkillRef = skillRef;
            }
        }
        else
        {
            if (WCGGGUIWndCardFirstUnlockSkillDetail.instance.isShow)
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNodeByType(typeof(WCGGUIWndQueueCardUnlockSkillDetailNode));
            }
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueCardUnlockSkillDetailNode(cardId, cardLevel, skillRef, showPos));
            _m_srSelectSkillRef = skillRef;
        }
    }
}
