/*
 * Holds six WCGGGUIMonoDragCancelItem slots, one each for hero skill, team skill, building, actor,
 * hero and mark drags, plus static asset path and object name strings.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoBattleDragCancel: _AALBasicUIWndMono { 
    public WCGGGUIMonoDragCancelItem heroSkillCancelItem;
    public WCGGGUIMonoDragCancelItem teamSkillCancelItem;
    public WCGGGUIMonoDragCancelItem dragBuildingCancelItem;
    public WCGGGUIMonoDragCancelItem dragPutActorCancelItem;
    public WCGGGUIMonoDragCancelItem dragPutHeroCancelItem;
    public WCGGGUIMonoDragCancelItem dragMarkCancelItem;

    static public string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_hero_skill_cancel";
        }
    }
}//WCGGGUIMonoBattleDragCancel
