/*
 * Wraps one recommended battle operation tied to a single actor table id. The constructor resolves
 * that id's table entry and level info once. Each instance then tracks the recommendation through
 * NOT_BEGIN, ON_THE_WAY and COMPLETE. Subclasses supply the operation kind and what confirming
 * does. Progress and cancel look up the first live actor with that table id on the stage's own
 * team, so they need the battle stage to exist. WCGBattleTeamRecOpMgr creates, sorts and filters
 * these objects, and checkEnable simply asks it.
 */
using UnityEngine;

/// <summary>
/// Actor3DRecommendOperation处理战斗中规定的Actor3D操作，即该操作只能跟一个Actor对应
/// </summary>
public abstract class Actor3DRecOpInfo
{
    /// <summary>
    /// _id：actorRef对象id
    /// _operation:对应的操作
    /// </summary>
    public Actor3DRecOpInfo(long _id, int _level, WCGActorOperation _operation, WCGBattleTeam _team, bool _checkCondition, WCGGTextureIndex _textureIndex, EWCGActorType _actorType)
    {
        _m_sOperation = _operation;
        _m_lActorRefID = _id;
        _m_iLevel = _level;

        //得到对应的actor attribute
        _m_aoActorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_lActorRefID);
        if (_m_aoActorRef != null)
        {
            _m_alActorLevel = _m_aoActorRef.GetLevelInfo(_m_iLevel);
        }

        _m_tBgTextureIndex = _textureIndex;
        _m_eShowActorType = _actorType;
        _m_bBattleTeam = _team;
        _m_bCheckCondition = _checkCondition;
        isComplete = EWCGOperationStateType.NOT_BEGIN;
        // Priority is copied once from the operation; the manager sorts on it, with nonzero values
        // first and smaller values earlier.
        _m_iPriorty = _operation.operation_priority;
    }


    public abstract EWCGOperationType OperationType { get;}

    public abstract void comfirmOp();

    public WCGBattleTeam BattleTeam { get { return _m_bBattleTeam; } }

    //给actor的id，是actor表的id，而不是item*下的id
    public long ActorRefID { get { return _m_lActorRefID; } }

    public bool CheckCondition { get { return _m_bCheckCondition; } }

    public WCGActorOperation Operation { get { return _m_sOperation; } }

    public WCGGSpriteIndex icon { get { return _m_sOperation.icon; } }

    public WCGGTextureIndex AscriptionIcon { get { return _m_tBgTextureIndex; } }

    /// <summary>
    /// Besides setStart and setCompelete, the manager's cancel, complete and actor-removal
    /// callbacks write this state directly.
    /// </summary>
    public EWCGOperationStateType Complete { get { return isComplete; } set { isComplete = value; } }

    public WCGActorLevel ActorLevel { get { return _m_alActorLevel; } }

    public int Priority { get { return _m_iPriorty; } }

    public EWCGActorType ActorType { get { return _m_aoActorRef == null ? 0 : _m_aoActorRef.actor_type; } }

    //和实际的type做区分，用于显示模型的范围
    public EWCGActorType ShowActorType { get { return _m_eShowActorType; } }


    private WCGActorLogic _getActorLogic()
    {
        // Always resolves against the stage's own team, not _m_bBattleTeam, and yields null when
        // that team has no actor with this table id.
        return _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_m_lActorRefID);
    }

    // 只有操作在进行中，processRate才不等于0
    public float processRate()
    {
        // Returns 0 unless that first actor is running an operation and its current one is this
        // object's operation (compared with ==); only then does it return the actor's
        // curOperationDealedRate. The manager treats any nonzero value as in progress.
        WCGActorLogic actorLogic = _getActorLogic();
        if (actorLogic == null || actorLogic.OperationInfo == null)
        {
            return 0;
        }

        if (!actorLogic.OperationInfo.isOpIng)
        {
            return 0;
        }

        if (actorLogic.OperationInfo.CurOperation == _m_sOperation)
        {
            return actorLogic.OperationInfo.curOperationDealedRate;
        }

        return 0f;
    }

    public bool cancelOp()
    {
        WCGActorLogic actorLogic = _getActorLogic();
        if (actorLogic == null)
        {
            return false;
        }

        // State is reset before the cancel request; the cancel call receives only the actor, not
        // this operation.
        isComplete = EWCGOperationStateType.NOT_BEGIN;
        WCGSingleton<WCGBattleInteract>.instance.CancelOperation(actorLogic);//在队伍中取消这个操作
        return true;
    }

    public string operationIntroduce
    {
        get { return _m_sOperation.operation_introduce; }
    }

    public string operationDesc
    {
        get { return _m_sOperation.operation_desc; }
    }

    public bool checkEnable()
    {
        return WCGBattleTeamRecOpMgr.instance.checkRecState(this);
    }

    public void setStart()
    {
        isComplete = EWCGOperationStateType.ON_THE_WAY;
        WinMsg.SendMsg(WinMsgType.NEW_REC_OP_START, this);
    }

    public void setCompelete()
    {
        // Completion is re-checked against the done conditions for the first actor on the stored
        // team; if they do not hold yet the state falls back to NOT_BEGIN. With no stored team it
        // is marked COMPLETE without a check.
        if (_m_bBattleTeam != null && !WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_m_sOperation.actor_conditon_done_list, _m_bBattleTeam.ActorMgr.getFirstActor(_m_lActorRefID)))
        {
            isComplete = EWCGOperationStateType.NOT_BEGIN;
        }
        else
        {
            isComplete = EWCGOperationStateType.COMPLETE;
        }
    }

    protected WCGActorOperation _m_sOperation;

    protected long _m_lActorRefID;//模型表actorRef的id

    protected int _m_iLevel;

    protected WCGActorRefObj _m_aoActorRef;//对应的actorRef对象

    protected WCGActorLevel _m_alActorLevel;

    protected WCGBattleTeam _m_bBattleTeam;

    protected bool _m_bCheckCondition;//是否对操作中的前提条件进行检查

    protected EWCGOperationStateType isComplete;//存储Operation状态值

    protected int _m_iPriorty;//一个优先级，选择模型中将经过计算后表示目标优先级的值，优先级将用于排序

    protected WCGGTextureIndex _m_tBgTextureIndex;//推荐建筑背景图片

    protected EWCGActorType _m_eShowActorType;//给UI层提供显示的type，用于显示模型的范围
}
