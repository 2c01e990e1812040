/// <summary>
/// Asks to surrender on behalf of the local team and holds no state: Send sends the request without
/// a serial number, Do queues a SurrenderCommand for the local team's group at the given logic
/// time, and Fail and Success do nothing.
/// </summary>
public class SurrenderPlayerOp : _AWCGPlayerOperation
{
    public SurrenderPlayerOp()
    {
    }

    public override void Do(long _logicTimeMS)
    {
        SurrenderPlayerOp.AddCommand(_logicTimeMS, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id);
    }
    public override void Fail()
    {
    }
    public override void Send()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_010_031_ReqSurrender());
    }
    public override void Success()
    {
    }


    #region static function


    public static void AddCommand(long _timeline, int _teamId)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new SurrenderCommand(_timeline, _teamId));
        }
    }
    #endregion
}
