/*
 * Adapts a dungeon reference object to the team info data interface, exposing its house flag,
 * race, team config id, selected actors and heroes and team save type as read-only properties.
 */
using System.Collections.Generic;

public class WCGGUISceneTeamInfoDungeonRef : _IWCGGUISceneTeamInfoData
{
    WCGDungeonRefObj _m_drDungeonRef;
    public WCGGUISceneTeamInfoDungeonRef(WCGDungeonRefObj _dungeonRef)
    {
        // Properties read the stored object on every access, so later changes to it are visible.
        _m_drDungeonRef = _dungeonRef;
    }
    public bool CanUseHouse { get { return _m_drDungeonRef.can_use_house; } }
    public long SelectRace { get { return _m_drDungeonRef.select_race; } }
    public long TeamConfigId { get { return _m_drDungeonRef.team_config_id; } }
    public List<WCGSimpleActorInfo> SelectedActor { get { return _m_drDungeonRef.select_actor; } }
    public List<WCGSimpleActorInfo> SelectedHero { get { return _m_drDungeonRef.select_hero; } }
    public EWCGBattleTeamSaveType TeamSaveType { get { return _m_drDungeonRef.team_save_type; } }

}
