/// <summary>
/// Player request that accepts or declines surrender, holding only that choice. Send reports the
/// flag to the server without a serial number. Do queues an AcceptSurrenderCommand for the local
/// team's group at the given logic time. Fail and Success have nothing local to undo.
/// </summary>
public class AcceptSurrenderPlayerOp : _AWCGPlayerOperation
{
    public AcceptSurrenderPlayerOp(bool _accept)
    {
        _m_bIsAccept = _accept;
    }

    public override void Do(long _logicTimeMS)
    {
        AcceptSurrenderPlayerOp.AddCommand(_logicTimeMS, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id, _m_bIsAccept);
    }
    public override void Fail()
    {
    }
    public override void Send()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_010_032_ReqSetSurrenderAccept(_m_bIsAccept));
    }
    public override void Success()
    {
    }


    #region static function


    public static void AddCommand(long _timeline, int _teamId, bool _isAccept)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new AcceptSurrenderCommand(_timeline, _teamId, _isAccept));
        }
    }
    #endregion
    private bool _m_bIsAccept;
}
