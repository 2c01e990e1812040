/// <summary>
/// Swaps one card for another for the local team. Send reports only the two card ids with this op's
/// serial number, while Do also passes each card's level when it queues the ExchangeCardCommand at
/// the given logic time. No local state changes, so Fail and Success do nothing.
/// </summary>
public class ExchangeCardPlayerOp : _AWCGPlayerOperation
{
    public ExchangeCardPlayerOp(WCGBattleTeam _team, WCGActorRefObj _srcCard, int _srcLevel, WCGActorRefObj _descCard, int _destLevel)
    {
        _m_sTeam = _team;
        _m_lSrcCardRef = _srcCard;
        _m_iSrcLevel = _srcLevel;
        _m_lDescCardRef = _descCard;
        _m_iDestLevel = _destLevel;
    }

    public override void Do(long _logicTimeMS)
    {
        ExchangeCardPlayerOp.AddCommand(_logicTimeMS, _m_sTeam.GroupObj.id, _m_lSrcCardRef.id, _m_iSrcLevel, _m_lDescCardRef.id, _m_iDestLevel);
    }
    public override void Fail()
    {
    }
    public override void Send()
    {
        // The levels stored by the constructor are not part of this message; only Do uses them.
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_010_028_ExchangedCard(
            _m_lSerialize, _m_lSrcCardRef.id, _m_lDescCardRef.id));
    }
    public override void Success()
    {
    }


    #region static function


    public static void AddCommand(long _timeline, int _groupId, long _srcCardId, int _srcCardLv, long _descCardId, int _descCardLv)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new ExchangeCardCommand(_timeline, _groupId, _srcCardId, _srcCardLv, _descCardId, _descCardLv));
        }
    }
    #endregion
    private WCGBattleTeam _m_sTeam;
    private WCGActorRefObj _m_lSrcCardRef;
    private int _m_iSrcLevel;
    private WCGActorRefObj _m_lDescCardRef;
    private int _m_iDestLevel;
}
