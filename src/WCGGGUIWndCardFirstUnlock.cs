/*
 * Shows the first-unlock screen for a card. refreshWnd looks up the actor's reference data and
 * fills in the title, description, level, quality colours, race background and card icon. It also
 * loads the body display, plays the unlock sound after a delay, starts the quality animation and
 * writes the share text. A serial counter goes up on every refresh and on every close click, so
 * delayed tasks that captured an older value do nothing. Closing takes two steps: the first click
 * during the quality animation jumps to the idle pose and syncs
 * WCGGGUIWndCardFirstUnlockSkillInfo, and the next click closes the queue node.
 */
using System;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndCardFirstUnlock : _AWCGGGUIBasicWnd<WCGGGUIMonoCardFirstUnlock>
{
    /// <summary>
    /// Loader for the current actor's body display. It is kept while the same actor reference is
    /// shown again and replaced when a different one arrives.
    /// </summary>
    private WCGGGUIBodyActorLoadInfo _m_bodyActorLoadInfo;
    private WCGItemShowInfo _m_itemShowInfo;

    /// <summary>
    /// Quality animation chosen in refreshWnd. It is empty until then, and playerAnimation does
    /// nothing while it is empty; _closeAnim checks this same name.
    /// </summary>
    private string _m_sQualityAnimName;
    /// <summary>
    /// Set once a close click has skipped the quality animation, so the next click closes instead
    /// of skipping again. Cleared on every show.
    /// </summary>
    private bool _m_bIsSkipAnim;
    /// <summary>
    /// Incremented by each refresh and each close click. Tasks compare the value they captured with
    /// serializeId and drop out when it has moved on.
    /// </summary>
    private long _m_lSerialize;

    private WCGGuiWndTexture _m_wBackground;
    private WCGGGUIWndNewCommonItem _m_wActorCard;

    private WCGActorRefObj _m_aActorRefObj;

    private WCGGGUIWndCommonShare _m_wShareBtn;

    #region 单例
    private static WCGGGUIWndCardFirstUnlock _g_instance = new WCGGGUIWndCardFirstUnlock();

    protected WCGGGUIWndCardFirstUnlock()
        : base(EALUIWndLayer.ADDITION)
    {
    }

    public static WCGGGUIWndCardFirstUnlock instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndCardFirstUnlock();
            }

            return _g_instance;
        }
    }

    #endregion
    public long serializeId
    {
        get { return _m_lSerialize; } 
    }
    protected override string _monoAssetPath
    {   
        get { return WCGGGUIMonoCardFirstUnlock.assetPath; }
    }

    protected override string _monoObjName
    {   
        get { return WCGGGUIMonoCardFirstUnlock.objName; }
    }

    protected override ALResourceCore _resourceCore
    {   
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        _m_bIsSkipAnim = false;
        _m_sQualityAnimName = string.Empty;
        if (null != _m_wShareBtn)
        {
            _m_wShareBtn.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
        
    }

    /// <summary>
    /// Frees textures and child state but keeps the wrappers; only _onDiscard releases the wrappers
    /// themselves.
    /// </summary>
    protected override void _onReset()
    {
        if (null != _m_wBackground)
        {
            _m_wBackground.discardTexture();
        }
        
        if (null != _m_wActorCard)
        {
            _m_wActorCard.resetWnd();   
        }

        if (null != _m_wShareBtn)
        {
            _m_wShareBtn.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_bodyActorLoadInfo)
        {
            _m_bodyActorLoadInfo.discard();
        }
        
        _m_bodyActorLoadInfo = null;
        
        if (null != _m_wBackground)
        {
            _m_wBackground.discard();
            _m_wBackground = null;
        }
        
        if (null != _m_wActorCard)
        {
            _m_wActorCard.discard();
            _m_wActorCard = null;
        }

        if (null != _m_wShareBtn)
        {
            _m_wShareBtn.discard();
            _m_wShareBtn = null;
        }
        
        _m_aActorRefObj = null;
    }

    /// <summary>
    /// Runs once the prefab exists. Only the child widgets actually present get wrappers, which is
    /// why every later use null-checks them.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        
        ALUGUICommon.combineBtnClick(wnd.btnClose, _OnClickCloseBtn);
        
        _m_sQualityAnimName = string.Empty;
        _m_bIsSkipAnim = false;
        
        if (null != wnd.raceBg)
        {
            _m_wBackground = new WCGGuiWndTexture(wnd.raceBg);
        }

        if (null != wnd.actorCard)
        {
            _m_wActorCard = new WCGGGUIWndNewCommonItem(wnd.actorCard);
        }

        if (null != wnd.shareBtn)
        {
            _m_wShareBtn = new WCGGGUIWndCommonShare(wnd.shareBtn);
        }
    }

    /// <summary>
    /// The item's subId is used as the actor id. The item info is kept for _onShowCardDone, and the
    /// long overload below leaves any earlier item info in place.
    /// </summary>
    public void refreshWnd(WCGItemShowInfo _itemShowInfo)
    {
        if (null == wnd || null == _itemShowInfo || null == _itemShowInfo.item)
        {
            return;
        }
        
        _m_itemShowInfo = _itemShowInfo;
        refreshWnd(_m_itemShowInfo.item.subId);
    }
    
    public void refreshWnd(long _actorId)
    {
        if (null == wnd)
        {
            return;
        }
        
        // Incrementing before anything else invalidates tasks queued by the previous refresh, even
        // when the actor lookup below fails.
        _m_lSerialize++;
        _m_aActorRefObj = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorId);
        if (null != _m_aActorRefObj)
        {
            ALUGUICommon.setLabelTxt(wnd.txtTitle, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_card", _m_aActorRefObj.getName()));
            ALUGUICommon.setLabelTxt(wnd.txtCardDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_aActorRefObj.introduce));
            _showBodyActorObj(_m_aActorRefObj);
            // The sound waits wnd.delteSoundTime through the mono task manager. The callback reads
            // _m_aActorRefObj when it fires, so if a second refresh lands within the delay, the
            // newer actor's sound plays.
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate()
            {
                if (null == _m_aActorRefObj)
                {
                    return;
                }
                _playerAudio(_m_aActorRefObj.card_unlock_sound);
            }), wnd.delteSoundTime);
             
            // The name depends on both actor type and quality. It must be stored before
            // playerAnimation, which reads the field instead of taking a parameter.
            _m_sQualityAnimName = wnd.getQualityAnimName(_m_aActorRefObj.actor_type, _m_aActorRefObj.quality);
            playerAnimation();
                
            _setQualityColor(_m_aActorRefObj.quality); 
               
            if (null != _m_wBackground)
            {
                WCGRaceRefObj raceRef = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_m_aActorRefObj.raceId);
                if (null != raceRef)
                {
                    _m_wBackground.setTexture(raceRef.tex_cardinfo_bg);
                }
            }
            
            WCGActorQualityRefObj qualityRef = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int) _m_aActorRefObj.quality);
            
            if (null != qualityRef)
            {
                if (_m_wActorCard != null)
                {
                    bool isHero = _m_aActorRefObj.actor_type == EWCGActorType.HERO;
                    string name = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_aActorRefObj.name);
                    WCGGSpriteIndex sIndex = isHero ? qualityRef.icon_hero : qualityRef.icon;
                    _m_wActorCard.showWnd(isHero, name, "1", _m_aActorRefObj.icon, null, sIndex, null);
                }
                
                // The displayed level is one plus the quality's bonus; for example, a
                // quality_lv_add of 2 gives level 3 in the "#*Level" text.
                int level = qualityRef != null ? 1 + qualityRef.quality_lv_add : 1;
                ALUGUICommon.setLabelTxt(wnd.txtCardLevel, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", level));
            }
        }
        // Called even when the actor lookup failed; _setSharetext then returns early and the share
        // label keeps its earlier text.
        _setSharetext();
    }
    /// <summary>
    ///设置分享框内容
    /// </summary>
    private void _setSharetext()
    {
        if (null == _m_aActorRefObj)
            return;
         WCGRaceRefObj raceRef = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_m_aActorRefObj.raceId);
        if (null == raceRef)
            return;
        string racename = WCGSingleton<WCGTextTranslate>.instance.getLanguage(raceRef.race_name);
        // Number of unlocked cards in the actor's race, passed together with the translated race
        // name to the "#*share_my_new_card" template.
        int num = WCGSingleton<WCGCardInfoMgr>.instance.getRaceUnlockCardNum(_m_aActorRefObj.raceId);
        string text = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*share_my_new_card", num, racename);
        ALUGUICommon.setLabelTxt(wnd.shareContent, text);
    }

    private void _playerAudio(long _audioID)
    {
        WCGPlayAudioMgr.instance.playOneShotClip(_audioID, null, Vector3.zero);
    }
    
    /// <summary>
    /// Reuse is decided by reference equality. The same actor reference just shows the already
    /// loaded body again, while a different one discards the old loader before a new load starts.
    /// </summary>
    private void _showBodyActorObj(WCGActorRefObj _actorRef)
    {
        if (null == _m_bodyActorLoadInfo)
        {
            _loadBodyActorObj(_actorRef);
        }
        else
        {
            if (_m_bodyActorLoadInfo.actorRef != _actorRef)
            {
                _m_bodyActorLoadInfo.discard();
                _loadBodyActorObj(_actorRef);
            }
            else
            {
                _m_bodyActorLoadInfo.wnd.showWnd();
            }
        }
    }

    private void _loadBodyActorObj(WCGActorRefObj _actorRef)
    {
        if (null == _actorRef)
        {
            return;
        }
        
        _m_bodyActorLoadInfo = new WCGGGUIBodyActorLoadInfo(_actorRef, wnd.actorBodyPos, wnd.actor_body_order_in_layer);
        
        // Loading finishes later. The callback re-reads the field because _onDiscard may have
        // nulled it in the meantime, and it logs an error when no body window was produced.
        _m_bodyActorLoadInfo.load(delegate()
            {
                if (null == _m_bodyActorLoadInfo || null == _m_bodyActorLoadInfo.wnd)
                {
                    Debug.LogError("_m_bodyActorLoadInfo.wnd load fail!");
                    return;
                }
                
                _m_bodyActorLoadInfo.wnd.showWnd();
            }
        );
    }
    
    private void _setQualityColor(EWCGQuality _quality)
    {
        WCGActorQualityRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int) _quality);
        if (null == refObj)
        {
            return;
        }
        
        // Applies the quality's colour to every object in qualifyColorList.
        ALUGUICommon.setUIObjColor(wnd.qualifyColorList, refObj.color);
    }
    #region chuck
    /// <summary>
    /// Deferred callback with two guards: chuckStopFun is invoked unchecked and must return false,
    /// and the serial captured at creation must still match serializeId. Any refresh or close click
    /// in between therefore cancels the callback.
    /// </summary>
    public class WCGMonoPlayTranslateChipAnimTask : _IALBaseMonoTask
    {
        private WCGGGUIWndCardFirstUnlock wnd;
        private Func<bool> chuckStopFun;
        private long serialize;
        private Action onCallBack;

        public WCGMonoPlayTranslateChipAnimTask(WCGGGUIWndCardFirstUnlock _wnd, long _serialize, Func<bool> _chuckStopFun, Action _callBack)
        {
            wnd = _wnd;
            serialize = _serialize;
            chuckStopFun = _chuckStopFun;
            onCallBack = _callBack;
        }

        public void deal()
        {
            if (chuckStopFun())
            {
                return;
            }

            if (serialize != wnd.serializeId)
            {
                return;
            }

            if (null != onCallBack)
            {
                onCallBack();
            }
        }
    }
    private void _onShowCardDone()
    {
        // Only items flagged isTranslate switch to the translate_to_chip clip; PlayMode.StopAll
        // cuts whatever clip is running.
        if (null == wnd || null == _m_itemShowInfo || !_m_itemShowInfo.isTranslate)
        {
            return;
        }

        if (null != wnd.anim)
        {
            wnd.anim.Play("translate_to_chip", PlayMode.StopAll);
        }
    }
#endregion
    public void _shareComplete(bool _result)
    {
        // Closes the unlock node whatever _result is.
        WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNodeByType(typeof(WCGGUIAddQueueCardFirstUnlockNode));
    }

    private void _OnClickCloseBtn(GameObject _go)
    {
        // Incrementing first cancels pending serial-checked tasks, whether this click ends up
        // skipping or closing.
        _m_lSerialize++;
        
        // With no animation component, or with the animation already skipped, the click closes
        // straight away.
        if (null == wnd.anim || _m_bIsSkipAnim)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNodeByType(typeof(WCGGUIAddQueueCardFirstUnlockNode));
            return;
        }
        
        // When _closeAnim finds the quality animation no longer playing, it returns false and the
        // window closes on this same click.
        if (!_closeAnim())
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNodeByType(typeof(WCGGUIAddQueueCardFirstUnlockNode));
        }
    }
    
    private bool _closeAnim()
    {
        if (!wnd.anim.IsPlaying(_m_sQualityAnimName))
        {
            return false;
        }
        
        wnd.anim.Stop();
        wnd.anim.Play("idle_card");
        
        // Also jumps the skill info window's unlock animation to idle, so both windows skip
        // together.
        WCGGGUIWndCardFirstUnlockSkillInfo.instance.ShowCardInfoImmediately();
        _m_bIsSkipAnim = true;
        
        return true;
    }
   public void playerAnimation()
    {
        if (null == this.wnd || null == this.wnd.anim || string.IsNullOrEmpty(_m_sQualityAnimName))
        {
            return;
        }
        this.wnd.anim.Play(_m_sQualityAnimName);
    }
}
