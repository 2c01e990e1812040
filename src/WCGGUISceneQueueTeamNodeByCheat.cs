/*
 * Addition node that opens the team editor for a dungeon and starts a single battle with the
 * chosen team. The stored dungeon ref and AI player list go to the battle stage. The first
 * callback force-closes this node. The team-info callback enters the loading mist scene, and in
 * that scene's init delegate it enters the battle stage. The loading scene is quit once the battle
 * stage finishes its own init.
 */
using System.Collections.Generic;

/// <summary>
/// Holds the dungeon ref and AI player info list from the constructor, unchanged, until the battle
/// is started.
/// </summary>
public class WCGGUISceneQueueTeamNodeByCheat : WCGUIQueueBaseNode
{
    private WCGDungeonRefObj                _m_dDungeonRef;
    private List<PVEAiPlayerInfo>    _m_lAiPlayerInfoList;

    public WCGGUISceneQueueTeamNodeByCheat(WCGDungeonRefObj _dungeonRef, List<PVEAiPlayerInfo> _aiPlayerInfoList) : base(EWCGUIQueueStageType.NONE, EWCGUIQueueNodeType.ADDITION)
    {
        _m_dDungeonRef = _dungeonRef;
        _m_lAiPlayerInfoList = _aiPlayerInfoList;
    }

    override public bool IsCanRollBackQuit   { get { return true; } }
    override public bool NeedAutoRemove      { get { return true; } }
    override public bool NeedEnterLastNode   { get { return false; } }
    override public bool isEnable               { get { return true; } }


    override public void EnterNode()
    {
        // Beyond the two callbacks, this call passes true, 0 and false, where the match-confirming
        // node passes false, the match left time and an equatable-match flag.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.EnterScene(_m_dDungeonRef, () => WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(this),
        (LANRARIABattleTeamInfo _teamInfo) =>
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(() =>
            {
                // With a null dungeon ref, the loading mist scene is entered but no battle starts,
                // and nothing here quits that scene.
                if (_m_dDungeonRef == null)
                    return;
                
                // Passes 1 and the dungeon's dungeon_battle_level along with the team info and AI
                // list. The loading scene's quitScene is registered as the battle's init delegate.
                var battle = WCGGStageBattleSingle.enterBattleStage(_teamInfo, _m_dDungeonRef, 1, _m_dDungeonRef.dungeon_battle_level, _m_lAiPlayerInfoList);
                battle.regInitDelegate(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene);
            });
        }, true, 0, false);
    }

    override public void QuitNode()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.executeBackAction();
        
        // Quits the editor only if it is still entered, so quitting after the editor has already
        // left skips the call.
        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.quitScene();
    }
    override public void onRollBackQuit()           { }
    override public void onCloseQuit()              { }
    override public WCGUIQueueBaseNode makeParentNode()  { return WCGGUIWndQueueMainNode.instance; }
}
