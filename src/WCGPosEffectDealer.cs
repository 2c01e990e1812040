/// <summary>
/// Base for position effect handlers. Each subclass reports the position effect type it handles and
/// applies that effect to a map position for a caster.
/// </summary>
public abstract class WCGPosEffectDealer
{
    /// <summary>
    /// The manager uses this value as the handler's array index, so each type maps to one slot.
    /// </summary>
    public abstract EWCGPosEffectType effectType { get; }

    /// <param name="_caster">施法者</param>
    /// <param name="_targetPos">目标地点</param>
    /// <param name="_effectInfo">效果相关信息</param>
    /// <param name="_variableInfo">效果变量数据</param>
    /// <param name="_timeline">时间线</param>
    public abstract void DealPosEffect(
    WCGBattleMgr _battleMgr,
    WCGActorLogic _caster,
    DLMapPos _targetPos
    , _AWCGPosEffectInfo _effectInfo
    , bool _statistics, WCGEffectVariableInfo _variableInfo,int _deep
    , long _timeline);
}
