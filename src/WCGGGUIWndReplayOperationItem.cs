/*
 * Shows one operation in progress in the replay UI: the operation icon, translated name and
 * description, a progress slider, and the resource costs. setOperationItem binds the item to an
 * actor and draws the static parts. While the item is shown, a frame task advances the slider from
 * the actor's operation progress, and hiding the item discards that task. Cost slots are created
 * once from the prefab's resource widgets and filled in order on each bind.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

//*******************************************
// 文件名：WCGGGUIWndReplayOperationItem.cs
//
// 文件描述：WCGGGUIWndReplayOperationItem
//*******************************************

public class WCGGGUIWndReplayOperationItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoReplayOperationItem>
{

    //*************************************************************
    // 构造函数
    //*************************************************************
    public WCGGGUIWndReplayOperationItem(WCGGGUIMonoReplayOperationItem _wnd)
        : base(_wnd)
    {

    }

    //*************************************************************
    // 成员变量
    //-----------------------------------------------------
    // 贴图 英雄头像
    
    private WCGGuiWndSprite _m_wItemImage;

    /// <summary>
    /// Always the local player's own team, taken when the window finishes initialising.
    /// </summary>
    private WCGBattleTeam _m_btTeam;


    //==========================================
    //资源
    private List<WCGGGUIWndCommonBattleResItem> _m_lBattleResList;                                 // 容器

    /// <summary>
    /// Scratch reference shared by _onWndInitDone and _refreshResCost; it holds no state between
    /// calls.
    /// </summary>
    private WCGGGUIWndCommonBattleResItem tempResUIItem;

    //=========================================
    // 主要的actor
    private WCGActorLogic _m_alActor;
    /// <summary>
    /// Per-frame task that exists only while the item is shown; it is created in _onShowWnd and
    /// discarded in _onHideWnd.
    /// </summary>
    private WCGMonoTaskFrameCall _m_ftFrameTask;

    //=========================================================
    // 销毁事件
    protected override void _onDiscard()
    {

        if (_m_wItemImage != null)
        {
            _m_wItemImage.discard();
        }
        _m_wItemImage = null;

        if(_m_lBattleResList != null)
        {
            _m_lBattleResList.Clear();
        }
        _m_lBattleResList = null;
    }

    protected override void _onHideWnd()
    {
        _discardUpdateTask();
    }


    protected override void _onReset()
    {

        if (_m_wItemImage != null)
        {
            _m_wItemImage.discardTexture();
        }

        if(_m_lBattleResList != null)
        {
            _m_lBattleResList.Clear();
        }

    }

    protected override void _onShowWnd()
    {
        _initUpdateTask();
    }


    public WCGActorLogic actorLogic
    {
        get
        {
            return _m_alActor;
        }
    }

    /// <summary>
    /// The not-operating widgets start disabled. Each non-null resource mono becomes one cost slot,
    /// so the number of costs shown can never exceed the number of slots built here.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.image)
        {
            _m_wItemImage = new WCGGuiWndSprite(wnd.image);
        }


       
        for (int iIdx = 0; iIdx < wnd.onNotOperationingShowList.Count; ++iIdx)
        {
            ALUGUICommon.setGameObjDisable(wnd.onNotOperationingShowList[iIdx]);
        }

        _m_lBattleResList = new List<WCGGGUIWndCommonBattleResItem>();

        if(wnd.monoBattleResItemList != null)
        {
            WCGGGUIMonoCommonBattleResItem tempMonoResItem = null;
            for (int iIdx = 0; iIdx < wnd.monoBattleResItemList.Count; iIdx++)
            {
                tempMonoResItem = wnd.monoBattleResItemList[iIdx];
                if (tempMonoResItem == null)
                {
                    continue;
                }

                tempResUIItem = new WCGGGUIWndCommonBattleResItem(tempMonoResItem);
                _m_lBattleResList.Add(tempResUIItem);
            }
        }


        _m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
    }

    /// <summary>
    /// Values of zero or below leave the slider as it was, so only positive progress moves it.
    /// </summary>
    private void _setSliderScale(float _scale)
    {
        if (null == wnd)
        {
            return;
        }

        if (_scale > 0)
        {
            ALUGUICommon.setSliderScale(wnd.sldImage, _scale);
        }
    }

    private void _setText(string _introduce,string _desc)
    {
        if (null == wnd)
        {
            return;
        }

        if(null != wnd.nameText)
        {
            ALUGUICommon.setLabelTxt(wnd.nameText, _introduce);            
        }
        if (null != wnd.desText)
        {
            ALUGUICommon.setLabelTxt(wnd.desText,_desc);
        }


    }

    private void _setImage(WCGGSpriteIndex _image)
    {
        if (_m_wItemImage != null && _image != null)
        {
            _m_wItemImage.setTexture(_image);
        }
    }

    private void _setAnimation(string _trigger)
    {
        if (null == wnd || null == wnd.animator)
        {
            return;
        }
        wnd.animator.SetTrigger(_trigger);
    }

    private void _discardUpdateTask()
    {
        if(_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }
    /// <summary>
    /// 选择Task
    /// </summary>
    private void _initUpdateTask()
    {
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(updatePerFrame);
    }

    /// <summary>
    /// Does nothing unless the bound actor is currently running an operation, so the slider freezes
    /// at its last value when the operation stops.
    /// </summary>
    public void updatePerFrame()
    {
        if (_m_alActor == null || _m_alActor.OperationInfo == null || _m_alActor.OperationInfo.isOpIng == false)
            return;

        _setSliderScale(_m_alActor.OperationInfo.curOperationDealedRate);
    }

    //========================================================
    public void setOperationItem(WCGActorLogic _actor)
    {
        if(wnd == null)
        {
            return;
        }
        if (_actor == null || _actor.OperationInfo == null)
        {
            return;
        }

        _m_alActor = _actor;
        _setImage(_m_alActor.OperationInfo.icon);
        _setSliderScale(0);
        _chgView(false);
        _setText(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_alActor.OperationInfo.CurOperation.operation_introduce),
            WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_alActor.OperationInfo.CurOperation.operation_desc,_m_alActor.OperationInfo.CurOperation.desc_args.ToArray()));
        _refreshResCost(_m_btTeam, _m_alActor.OperationInfo.CurOperation.cost_condition_list);

    }

    /// <summary>
    /// Fills slots in list order and stops when slots run out, so extra costs are not shown. Each
    /// amount is shown as produce_cost divided by 100; for example, 300 is displayed as 3.
    /// </summary>
    private void _refreshResCost(WCGBattleTeam _team,List<WCGActorCost> _actorCostList)
    {
        WCGActorCost tempCostInfo =  null;
        int index = 0;
        for (int iIdx = 0; iIdx < _actorCostList.Count; ++iIdx)
        {
            if (index >= _m_lBattleResList.Count)
            {
                break;
            }

            tempCostInfo = _actorCostList[iIdx];
            if (tempCostInfo == null)
            {
                continue;
            }

            tempResUIItem = _m_lBattleResList[index];
            tempResUIItem.showWnd();
            tempResUIItem.setBattleResItem(tempCostInfo.cost_resource_type, tempCostInfo.produce_cost / 100, string.Empty);
            index++;
        }

        // Hides from the count of shown items; a null cost entry takes no slot, so no stale slot
        // stays visible.
        for(int iIdx = index;iIdx < _m_lBattleResList.Count;iIdx++)
        {
            tempResUIItem = _m_lBattleResList[iIdx];
            if(tempResUIItem == null)
            {
                continue;
            }
            tempResUIItem.hideWnd();
        }


    }

    /// <summary>
    /// The two lists are always set to opposite visibility, so exactly one group of widgets shows
    /// for a given flag.
    /// </summary>
    private void _chgView(bool _isOnOepration)
    {
        if (wnd == null)
        {
            return;
        }

        
        for (int iIdx = 0; iIdx < wnd.onOperationingShowList.Count; ++iIdx)
        {
            ALUGUICommon.setGameObjEnable(wnd.onOperationingShowList[iIdx], _isOnOepration);
        }

        for (int iIdx = 0; iIdx < wnd.onNotOperationingShowList.Count; ++iIdx)
        {
            ALUGUICommon.setGameObjEnable(wnd.onNotOperationingShowList[iIdx], !_isOnOepration);
        }
    }

}
