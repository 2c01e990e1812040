/*
 * Team setup window. It loads from the game GUI bundle, not the battle bundle. It holds race tabs,
 * card view tabs keyed by type, per-race arms grids with carried items, the arms and hero team
 * grids, and the return, fight and save buttons. It also holds the tip texts, a rule button, a
 * countdown, and default race and team config ids.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;
using System;

/// <summary>
/// Rule button with its title and content key strings.
/// </summary>
[Serializable]
public class WCGGGUIMonoRuleButton{
    public GameObject btnRule;
    public string title_key;
    public string contetn_key;
}

/// <summary>
/// Pairs a card view tab type with its toggle, so a tab can be found by type.
/// </summary>
[Serializable]
public class WCGGGUICardViewTabMono{
    public EWCGCardViewTab type;
    public WCGGGUIMonoCommonToggle monoTab;
}

public class WCGGGUIMonoTeam : _AALBasicUIWndMono {

    public List<WCGGGUIMonoCommonRaceTabItem> raceTabList;
    public List<WCGGGUICardViewTabMono> viewTabList;
    public List<WCGGGUIMonoRaceArmsGrid> raceArmsGridList;
    public List<WCGGGUIMonoCommonActorItem> raceCarryItemList;
    public WCGGGUIMonoTeamUnitGrid teamArmsGrid;
    public WCGGGUIMonoTeamUnitGrid teamHeroGrid;
    public GameObject btnReturn;
    public GameObject btnFight;
    public GameObject btnSave;
    public Text txtSelectTips;
    public Text txtUnlockCardNum;
    public WCGGGUIMonoRuleButton monoRuleButton;
    public GameObject btnLockRaceTip;
    public long defaultRaceId;
    public long defaultTeamConfigId;

    public GameObject goCountdownTime;
    public Text txtCountdownTime;
    public Text txtConfigName;

    public static string assetPath {
        get {
            return "gui/game_gui.unity3d";
        }
    }
    public static string objName {
        get {
            return "win_team";
        }
    }
}
