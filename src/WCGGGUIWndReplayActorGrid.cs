/*
 * Shows a team's non-building actor cards in a replay as a grid of item windows and keeps the grid
 * in step with the team. initActorData builds one item per card from _getAllActorList. Later
 * changes go through checkData, which queues a single _dealCheckData pass that compares items with
 * cards by actor id and animates removals and additions. appearAllItem staggers the appear
 * animation through mono tasks that carry the grid's serial number, so a newer call drops the
 * pending callbacks of an older one. Each item shows an icon, a live count, a card level and an
 * optional talent tag sub-prefab, and the grid passes count and technology refreshes on to its
 * items.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using GarvaFen;

public class WCGGGUIWndReplayActorGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoReplayActorItem, WCGGGUIMonoReplayActorGrid, WCGGGUIWndReplayActorItem>
{
    /// <summary>
    /// Items currently shown. _dealCheckData takes an entry out as soon as its remove animation
    /// starts, before its window goes away.
    /// </summary>
    private List<WCGGGUIWndReplayActorItem> _m_lItemList;
    /// <summary>
    /// Team whose cards are listed. It is set by initActorData, read by _getAllActorList, and used
    /// to ignore refreshTechnologyLv calls for other teams.
    /// </summary>
    private WCGBattleTeam _m_tTeam;
    private WCGGGUIWndReplayActorItem _m_wTempActorItem;

    /// <summary>
    /// Generation counter raised by appearAllItem. Each WCGGUIWndReplayGridDisapearMonoTask copies
    /// it when created and runs only if the counter still matches.
    /// </summary>
    private long _m_iSerialize;

    /// <summary>
    /// True while a _dealCheckData task is queued, so repeated checkData calls before it runs add
    /// no further tasks.
    /// </summary>
    private bool _m_bIsWaitingForCheck = false;
    /// <summary>
    /// Scratch list that _dealCheckData reuses to gather stale items first, so the index scan over
    /// _m_lItemList never skips an entry while removing.
    /// </summary>
    private List<WCGGGUIWndReplayActorItem> _m_lTmpDelList;

    public List<WCGGGUIWndReplayActorItem> ItemList
    {
        get { return this._m_lItemList; }
    }

    public long serialize
    {
        get { return _m_iSerialize; }
    }

    public WCGGGUIWndReplayActorGrid(WCGGGUIMonoReplayActorGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndReplayActorItem _createItemWnd(WCGGGUIMonoReplayActorItem _itemMono)
    {
        return new WCGGGUIWndReplayActorItem(_itemMono);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    /// <summary>
    /// Reset and discard only empty the two lists; neither touches _m_tTeam or the serial counter.
    /// </summary>
    protected override void _onReset()
    {
        _m_lItemList.Clear();
        _m_lTmpDelList.Clear();
    }
    protected override void _onDiscard()
    {
        _m_lItemList.Clear();
        _m_lTmpDelList.Clear();
    }

    /// <summary>
    /// Most other methods use these lists without a null check, so they rely on this having run.
    /// </summary>
    protected override void _onWndInitDone()
    {
        _m_lTmpDelList = new List<WCGGGUIWndReplayActorItem>();
        _m_lItemList = new List<WCGGGUIWndReplayActorItem>();
        _m_bIsWaitingForCheck = false;
    }

    /// <summary>
    /// Rebuilds the grid from scratch. Items and windows are cleared first, so a null team leaves
    /// an empty grid. Each card then gets a window that appears at once, with no staggering.
    /// </summary>
    public void initActorData(WCGBattleTeam _battleTeam)
    {
        _m_lItemList.Clear();
        clearAll();

        if(null == _battleTeam)
        {
            return;
        }

        _m_tTeam = _battleTeam;

        List<WCGActorCardMgr.CardProduce> actorProduceList = _getAllActorList();
        if(null == actorProduceList)
        {
            return;
        }

        for (int i = 0; i < actorProduceList.Count; ++i)
        {
            WCGGGUIWndReplayActorItem tmpGoAreaItem = addItemWnd();
            if (null == tmpGoAreaItem)
            {
                continue;
            }

            this._m_lItemList.Add(tmpGoAreaItem);
            tmpGoAreaItem.setActorRef(this._m_tTeam, actorProduceList[i]);
            tmpGoAreaItem.toAppear();
        }

        _setSlotClosed();
    }

    //设置解锁的团队槽位
    void _setSlotClosed()
    {
        // Passes the grid's text list and the current dungeon's team_config_id with false, where
        // the hero grid passes true. Without a battle manager nothing changes.
        if(_AWCGGStageBattle.instance.BattleMgr == null)
        {
            return;
        }
        long _teamConfigID = _AWCGGStageBattle.instance.BattleMgr.DungeonRef.team_config_id;

        WCGGGUISetTeamSlotClosedMgr.setSlotClosed(this.wnd.canNotAddTextList, _teamConfigID, false);
    }

    public void onRefreshActorList(WCGActorLogic _actor,EWCGActorChgType _type)
    {
        // A change to a NORMAL actor only alters the counts of cards already listed, so refreshing
        // counts is enough. Any other type may add or drop cards and goes through the queued diff.
        if (_actor.ActorRef.actor_type == EWCGActorType.NORMAL)
        {
            refreshActorArmCount();
        }
        else
        {
            checkData();
        }
    }

    public void refreshActorArmCount()
    {
        for(int i = 0; i < this._m_lItemList.Count;i++)
        {
            this._m_lItemList[i].refreshArmsCount();
        }
    }

    public void checkAndShowData() 
    {
        // Plays the staggered appear animation and runs the diff once the whole animation time has
        // passed, unless another appearAllItem call comes first.
        appearAllItem(checkData);
    }

    public void checkData()
    {
        if(_m_bIsWaitingForCheck)
        {
            return;
        }
        _m_bIsWaitingForCheck = true;

        // The diff runs later in a mono task, so changes made before the task runs collapse into
        // one pass.
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask((_dealCheckData)));
    }

    protected void _dealCheckData()
    {
        // Cleared first, so a checkData call made during or after this pass queues a fresh one.
        this._m_bIsWaitingForCheck = false;
        List<WCGActorCardMgr.CardProduce> actorProduceList = _getAllActorList();

        WCGActorCardMgr.CardProduce tmpCardData = null;
        WCGGGUIWndReplayActorItem tmpActorItem = null;
        bool tmpIsExist = false;

        this._m_lTmpDelList.Clear();
        // First pass marks items whose actor id is no longer in the card list. Example: with items
        // for ids 1 and 2 and cards for ids 2 and 3, item 1 is marked.
        for (int i = 0; i < this._m_lItemList.Count; ++i)
        {
            tmpActorItem = this._m_lItemList[i];
            if(null == tmpActorItem)
            {
                continue;
            }

            tmpIsExist = false;
            for (int j = 0; j < actorProduceList.Count; ++j)
            {
                if (actorProduceList[j].ActorData.id == tmpActorItem.actorRef.id)
                {
                    tmpIsExist = true;
                    break;
                }
            }

            if(false == tmpIsExist)
            {
                _m_lTmpDelList.Add(tmpActorItem);
            }
        }

        // Stale items leave _m_lItemList at once, so the add pass below does not count them. Their
        // windows are removed only in the callback after the remove animation.
        for (int i = 0; i < _m_lTmpDelList.Count; i++)
        {
            WCGGGUIWndReplayActorItem removeItem = _m_lTmpDelList[i];
            _m_lItemList.Remove(removeItem);
            removeItem.toRemove(() => {
                removeItemWnd(removeItem);
            });
        }

        // Second pass gives each card that has no surviving item a new window playing the ADD
        // animation; in the example, id 3 is added. Matching is by id only, so a card whose other
        // data changed keeps its old item.
        for (int i = 0; i < actorProduceList.Count; ++i)
        {
            tmpCardData = actorProduceList[i];
            if(null == tmpCardData)
            {
                continue;
            }

            tmpIsExist = false;
            for (int tmpIndex = 0; tmpIndex < _m_lItemList.Count; ++tmpIndex)
            {
                if(_m_lItemList[tmpIndex].actorRef.id == tmpCardData.ActorData.id)
                {
                    tmpIsExist = true;
                    break;
                }
            }

            if(false == tmpIsExist)
            {
                WCGGGUIWndReplayActorItem tmpActorItem2 = addItemWnd();
                if(null == tmpActorItem2)
                {
                    continue;
                }
                tmpActorItem2.setActorRef(_m_tTeam, tmpCardData);
                
                this._m_lItemList.Add(tmpActorItem2);

                tmpActorItem2.toAddNew();
            }
        }
    }

    public void appearAllItem(Action _doneAction)
    {
        // The serial is raised before any task is created, so this call's tasks match it while
        // tasks still pending from an earlier call are dropped.
        _m_iSerialize += 1;

        WCGGGUIWndReplayActorItem tempItem = null;

        // With intervalTime 0.1, apearAniTime 0.5 and three items, the appear tasks get times 0,
        // 0.1 and 0.2, and the done action gets 0.8.
        float tempIntervalTime = 0.0f;
        float tempTotalTime = wnd.apearAniTime;

        for (int i = 0; i < _m_lItemList.Count; ++i)
        {
            tempItem = _m_lItemList[i];
            if(null == tempItem)
            {
                continue;
            }

            if (wnd.intervalTime > 0.0f)
            {
                // Each lambda captures its own copy of the current item, so every callback animates
                // the item it was queued for.
                WCGGGUIWndReplayActorItem tmpAppearItem = tempItem;
                ALMonoTaskMgr.instance.addMonoTask(new WCGGUIWndReplayGridDisapearMonoTask(this, () =>
                {
                    tmpAppearItem.toAppear();
                }
                ), tempIntervalTime);

                tempTotalTime += wnd.intervalTime;
                tempIntervalTime += wnd.intervalTime;
            }
            else
            {
                // With an interval of zero or less, every item appears immediately and the done
                // action is queued with apearAniTime alone.
                tempItem.toAppear();
            }
        }

        if (_doneAction != null)
        {
            ALMonoTaskMgr.instance.addMonoTask(new WCGGUIWndReplayGridDisapearMonoTask(this, _doneAction), tempTotalTime);
        }
    }

    public void setItemList()
    {
    }

    /// <summary>
    /// Returns a new list each time and never null; with no team set, the list is empty. Building
    /// cards are skipped. A card is kept if it has a condition actor or condition prime actor,
    /// whatever its count, and otherwise only when RealHaveCount is above zero.
    /// </summary>
    private List<WCGActorCardMgr.CardProduce> _getAllActorList()
    {
        if(null == this._m_tTeam)
        {
            Debug.LogError("Error!battle team is null...");
            return new List<WCGActorCardMgr.CardProduce>();
        }

        List<WCGActorCardMgr.CardProduce> tmpList = new List<WCGActorCardMgr.CardProduce>();
        WCGActorCardMgr.CardProduce tmpActor = null;
        for (int i = 0; i < this._m_tTeam.CardMgr.Count; ++i)
        {
            tmpActor = this._m_tTeam.CardMgr[i];

            if(tmpActor.ActorData.actor_type == EWCGActorType.BUILDING)
            {
                continue;
            }

            if (tmpActor.ConditionActor != null || tmpActor.ConditionPrimeActor != null)
            {
                tmpList.Add(tmpActor);
            }
            else if (tmpActor.RealHaveCount > 0)
            {
                tmpList.Add(tmpActor);
            }
        }
        return tmpList;
    }

    public void refreshTechnologyLv(WCGActorLogic _actor, WCGActorOperation _operation, WCGBattleTeam _team)
    {
        // Only the grid's own team is handled. Each item also refreshes its talent tag.
        if(null == _m_lItemList || _m_tTeam != _team)
        {
            return;
        }

        for (int tmpIndex = 0; tmpIndex < _m_lItemList.Count; ++tmpIndex)
        {
            _m_wTempActorItem = _m_lItemList[tmpIndex];
            if (null == _m_wTempActorItem)
            {
                continue;
            }

            _m_wTempActorItem.refreshTechnologyLv(_actor, _operation, _team);
            _m_wTempActorItem.refreshTalentLevelTag();
        }
    }

    /// <summary>
    /// Runs its action only if the grid's serial is unchanged since the task was created, and at
    /// most once, because the action is cleared after running.
    /// </summary>
    public class WCGGUIWndReplayGridDisapearMonoTask : _IALBaseMonoTask
    {
        private WCGGGUIWndReplayActorGrid _m_wGrid;
        private long _m_iSerialize;
        private Action _m_dAction;

        public WCGGUIWndReplayGridDisapearMonoTask(WCGGGUIWndReplayActorGrid _grid, Action _delegate)
        {
            _m_wGrid = _grid;
            // Snapshot taken at creation; appearAllItem raises the serial before it creates its
            // tasks.
            _m_iSerialize = _grid._m_iSerialize;
            _m_dAction = _delegate;
        }

        public void deal()
        {
            if(_m_iSerialize != _m_wGrid.serialize)
            {
                return;
            }

            if (_m_dAction != null)
            {
                _m_dAction();
            }

            _m_dAction = null;
        }
    }
}

/// <summary>
/// One grid cell for a card: icon, live count from the team's actor manager, card level and talent
/// tag. It drives its Animator through a "state" integer plus bool and trigger parameters.
/// </summary>
public class WCGGGUIWndReplayActorItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoReplayActorItem>
{
    private WCGGuiWndTexture _m_wtTexArmsWnd = null;
    private WCGActorCardMgr.CardProduce _m_cpCardProduce;
    private WCGBattleTeam _m_btTeam;
    private WCGGGUIActorTalentLevelTagSubPrefab _m_wTalentTag;

    public WCGActorRefObj actorRef
    {
        // Null while no card is stored.
        get { return _m_cpCardProduce == null ? null : _m_cpCardProduce.ActorData;  }
    }
  
    public WCGGGUIWndReplayActorItem(WCGGGUIMonoReplayActorItem _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    /// <summary>
    /// Reset only drops the texture. Discard also releases the texture wrapper and the talent tag
    /// and nulls them, so a later _showTalentLevelTag loads a new tag.
    /// </summary>
    protected override void _onReset()
    {
        if(_m_wtTexArmsWnd != null)
        {
            this._m_wtTexArmsWnd.discardTexture();
        }
    }
    protected override void _onDiscard()
    {
        if(null != _m_wtTexArmsWnd)
        {
            this._m_wtTexArmsWnd.discard();
        }
        _m_wtTexArmsWnd = null;

        if(null != _m_wTalentTag)
        {
            _m_wTalentTag.discard();
        }
        _m_wTalentTag = null;
    }

    protected override void _onWndInitDone()
    {
        if ((null == this.wnd))
        {
            return;
        }

        if (this.wnd.rImagIcon != null)
        {
            // The texture wrapper exists only when the icon image is set; texture calls check for
            // it.
            this._m_wtTexArmsWnd = new WCGGuiWndTexture(this.wnd.rImagIcon);
        }

        ALUGUICommon.combineBtnLongPress(this.wnd.BtnSelect, _onLongPressSelectButton);
    }

    public void setActorRef(WCGBattleTeam _team, WCGActorCardMgr.CardProduce _cardProduce)
    {
        // Team and card are stored before the check, so later refreshes still see them even when
        // the card lacks data or a level and the visuals were left unset.
        this._m_btTeam = _team;
        this._m_cpCardProduce = _cardProduce;
        if (null == this._m_cpCardProduce || null == this._m_cpCardProduce.ActorData || null == this._m_cpCardProduce.ActorLevel)
        {
            return;
        }
        setActor(this._m_cpCardProduce.ActorData.icon, _team.ActorMgr.GetActorCount(this._m_cpCardProduce.ActorData, this._m_cpCardProduce.level), _cardProduce.cardLevelUIShow);
        _showTalentLevelTag();
    }

    public void setActor(WCGGTextureIndex _icon, int _count, int _cardLevel)
    {
        if (_m_wtTexArmsWnd != null)
        {
            this._m_wtTexArmsWnd.setTexture(_icon);
        }

        ALUGUICommon.setLabelTxt(wnd.txtArmsNum, _count);

        // The card level is formatted through the "#*Level" language key with the level as its
        // argument.
        ALUGUICommon.setLabelTxt(wnd.txtCardLevel, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _cardLevel));
    }

    public void refreshTalentLevelTag()
    {
        _showTalentLevelTag();
    }

    /// <summary>
    /// The team's AI value for the condition building selects the tag. A value of 0 shows nothing,
    /// a value n reads talent_show[n - 1] (so 2 reads the second entry), and values above the
    /// list's count show nothing. A tag already at that talent level is shown again; a tag at
    /// another level is discarded and reloaded.
    /// </summary>
    private void _showTalentLevelTag()
    {
        if(null == _m_cpCardProduce
            || null == _m_cpCardProduce.conditionBuildingRef)
        {
            return;
        }

        int tmpLevel = _m_btTeam.teamAiValueMgr.getAIValue(_m_cpCardProduce.conditionBuildingRef.id, 1000);
        if(tmpLevel == 0)
        {
            return;
        }
        if(null == _m_cpCardProduce.ActorData.talent_show
            || tmpLevel > _m_cpCardProduce.ActorData.talent_show.Count)
        {
            return;
        }
        int tmpTalentLevel = _m_cpCardProduce.ActorData.talent_show[tmpLevel - 1];
        if(null == _m_wTalentTag)
        {
            _loadActorTalentTag(tmpTalentLevel);
        }
        else
        {
            if(_m_wTalentTag.talentLevel != tmpTalentLevel)
            {
                _m_wTalentTag.discard();
                _loadActorTalentTag(tmpTalentLevel);
            }
            else
            {
                _m_wTalentTag.show();
            }
        }
    }

    /// <summary>
    /// Builds the tag sub-prefab under talentLvTagParent from the asset info the window returns for
    /// this talent level, and shows it once loading finishes. No tag is made if the window or the
    /// asset info is missing.
    /// </summary>
    private void _loadActorTalentTag(int _talentLevel)
    {
        if(null == wnd)
        {
            return;
        }

        WCGCommonAssetPathInfo tmpAssetPathInfo = wnd.getTalentTagAssetPathInfo(_talentLevel);
        if(null == tmpAssetPathInfo)
        {
            return;
        }

        _m_wTalentTag = new WCGGGUIActorTalentLevelTagSubPrefab(tmpAssetPathInfo, this.wnd.talentLvTagParent, _talentLevel);
        _m_wTalentTag.load(delegate()
        {
            _m_wTalentTag.show();
        });
    }

    public void refreshArmsCount()
    {
        if(null == _m_cpCardProduce)
        {
            return;
        }

        // Recounts from the team's actor manager with the card's actor data and level, as
        // setActorRef does.
        ALUGUICommon.setLabelTxt(this.wnd.txtArmsNum, _m_btTeam.ActorMgr.GetActorCount(_m_cpCardProduce.ActorData, _m_cpCardProduce.level));
    }

    public void toAppear()
    {
        _setAnimState(EWCGGUIBattleActorUIState.IDLE);
    }

    /// <summary>
    /// Sets the REMOVE state and, if a callback is given, runs it as a mono task after
    /// removeAniTime. The grid uses this to remove the window once the animation has played.
    /// </summary>
    public void toRemove(Action _doneDelegate = null)
    {
        _setAnimState(EWCGGUIBattleActorUIState.REMOVE);
        if(_doneDelegate != null)
        {
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_doneDelegate), wnd.removeAniTime);
        }
    }

    private void _setAnimState(EWCGGUIBattleActorUIState _state)
    {
        // Every animator helper does nothing when the window or its Animator is missing.
        if(null == wnd || null == wnd.anim)
        {
            return;
        }

        wnd.anim.SetInteger("state", (int)_state);
    }

    public void setAnimSelectState(bool _isSelect)
    {
        if (null == wnd || null == wnd.anim)
        {
            return;
        }

        wnd.anim.SetBool("toMoveUp", _isSelect);
    }

    public void setAnimOpenAutoResurrectState(bool _isAutoResurrect)
    {
        if (null == wnd || null == wnd.anim)
        {
            return;
        }

        wnd.anim.SetBool("autoadd", _isAutoResurrect);
    }

    public void setAnimLockState(bool _isUnlock)
    {
        if (null == wnd || null == wnd.anim)
        {
            return;
        }

        wnd.anim.SetBool("to_unlock", _isUnlock);
    }

    public void toAddNew()
    {
        _setAnimState(EWCGGUIBattleActorUIState.ADD);
    }

    public void redNotice()
    {
        _setTriggerEvent("red");
    }

    public void _setTriggerEvent(string _eventStr)
    {
        if (null == wnd || null == wnd.anim)
        {
            return;
        }

        wnd.anim.SetTrigger(_eventStr);
    }

    public void refreshTechnologyLv(WCGActorLogic _actor, WCGActorOperation _operation,  WCGBattleTeam _team)
    {
        // Only for this item's own team and for cards with a condition actor. When that actor has
        // buff 999, its Layers value goes to setOperationCompeleteShow.
        if(null == wnd || _team != _m_btTeam || null == _m_cpCardProduce || null == _m_cpCardProduce.ConditionActor)
        {
            return;
        }

        BuffObj tmpOBuffObj = _m_cpCardProduce.ConditionActor.GetBuffByID(999);
        if(null != tmpOBuffObj)
        {
            this.wnd.setOperationCompeleteShow(tmpOBuffObj.Layers);
        }
    }

    private void _onLongPressSelectButton()
    {
        // The tooltip opens only for cards with a condition actor and receives the actor data, the
        // level and that actor.
        if(null == wnd || null==_m_cpCardProduce || null == _m_cpCardProduce.ConditionActor)
        {
            return;
        }

        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.showActorTooltip(_m_cpCardProduce.ActorData,
                                        _m_cpCardProduce.level, _m_cpCardProduce.ConditionActor);
    }
}

/// <summary>
/// Talent tag prefab loaded through WCGGameResCore from the asset path and object name given at
/// construction. The item reads talentLevel to decide whether an existing tag can be reused.
/// </summary>
public class WCGGGUIActorTalentLevelTagSubPrefab : _ATALSubPrefabObj<ALBasicSubPrefabMono>
{
    private string _m_sAssetPath;
    private string _m_sObjName;
    private int _m_iTalentLevel;

    public WCGGGUIActorTalentLevelTagSubPrefab(WCGCommonAssetPathInfo _assetPathInfo, Transform _parent, int _tanlentLevel) : base(_parent)
    {
        this._m_sAssetPath = _assetPathInfo.assetPath;
        this._m_sObjName = _assetPathInfo.wndObjName;
        _m_iTalentLevel = _tanlentLevel;
    }

    public int talentLevel
    {
        get { return _m_iTalentLevel;  }
    }

    protected override string _monoAssetPath
    {
        get { return _m_sAssetPath; }
    }
    protected override string _monoObjName
    {
        get { return _m_sObjName; }
    }
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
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
