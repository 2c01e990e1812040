/// <summary>
/// Places a remark of a given type at an x/z point on the minimap for the local team. Send sends
/// the point and type with this op's serial number, and Do queues the MiniMapRemarkCommand at the
/// given logic time. Do, Fail and Success each clear the remark currently selected in the battle
/// window.
/// </summary>
public class MiniMapRemarkPlayerOp : _AWCGPlayerOperation
{
    public MiniMapRemarkPlayerOp(WCGBattleTeam _team, int _posX, int _posZ, EWCGMapRemark _remarkType)
    {
        _m_sTeam = _team;
        _m_iPosX = _posX;
        _m_iPosZ = _posZ;
        _m_eRemarkType = _remarkType;
    }

    public override void Do(long _logicTimeMS)
    {
        MiniMapRemarkPlayerOp.AddCommand(_logicTimeMS, _m_sTeam.GroupObj.id, _m_iPosX, _m_iPosZ, _m_eRemarkType);
        WCGGGUIWndBattle.instance.clearSelectMiniMapRemark();
    }
    public override void Fail()
    {
        // Clearing here as well means the selection is reset whichever way the request ends.
        WCGGGUIWndBattle.instance.clearSelectMiniMapRemark();
    }
    public override void Send()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_010_029_MapRemark(
            _m_lSerialize, _m_iPosX, _m_iPosZ, _m_eRemarkType));
    }
    public override void Success()
    {
        WCGGGUIWndBattle.instance.clearSelectMiniMapRemark();
    }


    #region static function


    public static void AddCommand(long _timeline, int _groupId, int _posX, int _posZ, EWCGMapRemark _remarkType)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new MiniMapRemarkCommand(_timeline, _groupId, _posX, _posZ, _remarkType));
        }
    }
    #endregion
    private WCGBattleTeam _m_sTeam;
    private int _m_iPosX;
    private int _m_iPosZ;
    private EWCGMapRemark _m_eRemarkType;
}
