/*
 * Wraps one actor's row in the tech-tree grid. _onWndInitDone builds a nested item grid from the
 * mono's technologyItemsGrid, and initItemsGrid binds the actor config and fills that grid. The
 * accessors expose the config values that the outer grid sorts and classifies by, with fixed
 * defaults when no actor is bound. Progress, recommendation, operation-complete and refresh calls
 * all go to the nested grid and are skipped when it is absent.
 */
using UnityEngine;


/* ***************************
 *	科技树的内容列表格子
 * ***************************/
public class WCGGGUIWndBattleTechnologyGridSubItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleTechnologyGridSubItem>
{
    private EWCGActorLocation _m_eLocationType;
    private int _m_iRecommend_condition;
    private WCGActorRefObj _m_dActorRefObj = null;
    private WCGGGUIWndBattleTechnologyItemsGrid _m_wBattleTechnologyItemsGrid = null;

	public WCGGGUIWndBattleTechnologyGridSubItem(WCGGGUIMonoBattleTechnologyGridSubItem _wnd) : base(_wnd) {}

    public WCGGGUIWndBattleTechnologyItemsGrid BattleTechnologyItemsGrid
    {
        get { return _m_wBattleTechnologyItemsGrid; }
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (_m_wBattleTechnologyItemsGrid != null)
        {
            _m_wBattleTechnologyItemsGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wBattleTechnologyItemsGrid != null)
        {
            _m_wBattleTechnologyItemsGrid.discard();
        }
        // Nulled after discard so later calls skip the grid.
        _m_wBattleTechnologyItemsGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
            return;

        if (wnd.technologyItemsGrid != null)
        {
            _m_wBattleTechnologyItemsGrid = new WCGGGUIWndBattleTechnologyItemsGrid(wnd.technologyItemsGrid);
        }
    }

    public void actorChangeDelegate(WCGActorLogic _logic, EWCGActorChgType _actorChgType)
    {
        if(_m_wBattleTechnologyItemsGrid != null)
        {
            _m_wBattleTechnologyItemsGrid.actorChangeDelegate(_logic, _actorChgType);
        }
    }

    public void initItemsGrid(WCGActorRefObj _actorRefObj)
    {
        if (_actorRefObj == null)
            return;

        // The config is stored even when there is no nested grid, so sorting and classification
        // still see it.
        _m_dActorRefObj = _actorRefObj;
        if (_m_wBattleTechnologyItemsGrid != null)
        {
            _m_wBattleTechnologyItemsGrid.initGrid(_actorRefObj);
        }
    }

    public int Recommend_condition()
    {
        if(_m_dActorRefObj != null)
        {
            return _m_dActorRefObj.recommend_condition;
        }
        // Default when no actor is bound.
        return 1;
    }

    public int OperationPriority()
    {
        if(_m_dActorRefObj != null)
        {
            return _m_dActorRefObj.operation_priority;
        }

        // Default when no actor is bound, which sorts the cell among the priority-0 cells.
        return 0;
    }

    public long ActorID()
    {
        if(_m_dActorRefObj != null)
        {
            return _m_dActorRefObj.id;
        }

        // Default when no actor is bound, lower than any real id.
        return -1;
    }

    public EWCGActorLocation getLocationType()
    {
        if(_m_dActorRefObj == null)
        {
            // Default when no actor is bound.
            return EWCGActorLocation.DEVELOP;
        }

        return _m_dActorRefObj.actor_location;
    }
    //用来判断格子中的科技条目是否处理可以研究的状态----遍历判断进度条和目前的状态用来给出格子中图标的状态
    public void checkAllOperationProgressAndState()
    {
        if (_m_wBattleTechnologyItemsGrid == null || _AWCGGStageBattle.instance == null)
            return;

        // Expects initItemsGrid to have run, because _m_dActorRefObj is read without a check. If
        // the own team has an actor matching level 1's condition_actor, that actor's operations
        // drive the whole grid.
        WCGActorLogic roleActorLogic = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_m_dActorRefObj.GetLevelInfo(1).condition_actor);

        if (roleActorLogic != null)
        {
            _m_wBattleTechnologyItemsGrid.checkOperationProgressAndState(roleActorLogic.OperationInfo);
        }
        else
        {
            // A city uses the team's own instance of this actor; if there is none, the grid is
            // left unchanged.
            if (_m_dActorRefObj.actor_unit_type == EWCGActorUnitType.CITY)
            {
                roleActorLogic = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_m_dActorRefObj.id);
                if (roleActorLogic != null)
                {
                    _m_wBattleTechnologyItemsGrid.checkOperationProgressAndState(roleActorLogic.OperationInfo);
                }
                return;
            }
            //如果上面的前置条件都不满足的话，再检测前置建筑是否满足
            _m_wBattleTechnologyItemsGrid.setAllItemUnOperation();

            roleActorLogic = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_m_dActorRefObj.GetLevelInfo(1).premise_building);

            if (roleActorLogic != null)
            {
                _m_wBattleTechnologyItemsGrid.checkHeadItamProgressAndState(roleActorLogic.OperationInfo);
            }

            _m_wBattleTechnologyItemsGrid.checkHeadItemState();
        }
    }

    public void checkRecommonOperationState()
    {
        if (_m_wBattleTechnologyItemsGrid == null)
        {
            return;
        }

        // The whole cell is shown or hidden by whether the nested grid reports a recommended
        // state.
        if (_m_wBattleTechnologyItemsGrid.checkRecommonOperationState() == true)
        {
            showWnd();
        }
        else
        {
            hideWnd();
        }
    }

    public void onActorOperationComplete(WCGActorLogic _logic, WCGActorOperation _operation)
    {
        if (_m_wBattleTechnologyItemsGrid == null)
            return;

        _m_wBattleTechnologyItemsGrid.onActorOperationComplete(_logic, _operation);
    }

    public void onRefreshAllItem()
    {
        if (_m_wBattleTechnologyItemsGrid == null)
            return;
        _m_wBattleTechnologyItemsGrid.onRefreshAllItem();
    }
}
