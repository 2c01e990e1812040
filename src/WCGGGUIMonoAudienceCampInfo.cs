/*
 * Holds the self and enemy top resource views and an Animation, with static strings giving the
 * window's asset path and object name.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;



public class WCGGGUIMonoAudienceCampInfo: _AALBasicUIWndMono {
    public WCGGGUIMonoAudienceTopRes monoTeam_self;
    public WCGGGUIMonoAudienceTopRes monoTeam_enemy;
    public Animation anim;
    static public string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_audience_camp";
        }
    }
}//WCGGGUIMonoAudienceCampInfo
