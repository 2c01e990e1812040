/// <summary>
/// Addition node that opens the team editor for one team config from a race card view. On entry it
/// sets the main scene to EMPTY and seeds the editor's selected race from the card. The first
/// callback carries the editor's selected race back to the card after re-entering the CARD_ATLAS
/// view. The team-info callback saves the lineup to the server and force-closes this node. Quitting
/// runs the editor's back action and then quits the editor scene.
/// </summary>
public class WCGGUISceneQueueTeamEditorNode : WCGUIQueueBaseNode
{
    /// <summary>
    /// May be null; every read of it below is null-checked.
    /// </summary>
    private WCGGGUIWndRaceCard _m_wRaceCard;
    private long _m_lTeamConfigID;

    public WCGGUISceneQueueTeamEditorNode(long _teamConfigID, WCGGGUIWndRaceCard _raceCard) : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
        _m_wRaceCard = _raceCard;
        _m_lTeamConfigID = _teamConfigID;
    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        // Clears the main scene to the EMPTY view before the team editor addition scene is
        // entered.
        _ATWCGBasicUIScene<WCGGUISceneMain>.instance.enterScene(EWCGUIViewType.EMPTY);
        
        // Falls back to 0 when the card, its selected race or that race's window is null. For
        // example, a null _m_wRaceCard gives 0.
        long viewRaceId = _m_wRaceCard != null && _m_wRaceCard.selectRace != null && _m_wRaceCard.selectRace.wnd != null ? _m_wRaceCard.selectRace.wnd.raceId : 0;
        // Registered before EnterScene, so the editor's team window gets setSelectRace with the id
        // captured from the card.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.regInitDelegate(() => WCGGGUIWndTeam.instance.setSelectRace(viewRaceId));
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.EnterScene(_m_lTeamConfigID, () =>
        {
            // Reassigns the same captured variable from the team window's selected race tab, or to
            // 0 if either is null. The delegate registered below therefore reads the editor's
            // choice, not the value from entry.
            viewRaceId = WCGGGUIWndTeam.instance != null && WCGGGUIWndTeam.instance.selectRaceTab != null ? WCGGGUIWndTeam.instance.selectRaceTab.RaceID : 0;
            
            // Re-enters the main scene on the CARD_ATLAS view, then hands the race id back to the
            // card in that scene's init delegate.
            _ATWCGBasicUIScene<WCGGUISceneMain>.instance.enterScene(EWCGUIViewType.CARD_ATLAS);
            _ATWCGBasicUIScene<WCGGUISceneMain>.instance.regInitDelegate(() =>
            {
                if (_m_wRaceCard != null)
                    _m_wRaceCard.setSelectRace(viewRaceId);
            });
        }
        , (LANRARIABattleTeamInfo _info) =>
        {
            // The request carries the stored team config id and the serialized team info. The node
            // is force-closed through the queue manager after sending.
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_003_020_ReqSaveLineup(_m_lTeamConfigID, _info.toData()));
            WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(this);
        });
    }

    override public void QuitNode()
    {
        // executeBackAction runs before quitScene on every quit, including the force-close issued
        // from the save callback.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.executeBackAction();
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.quitScene();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
