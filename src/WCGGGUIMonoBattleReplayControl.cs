/*
 * Holds the replay window's return button, fog and play toggles, fast-forward button and its text,
 * plus static asset path and object name strings.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using UnityEngine.EventSystems;

public class WCGGGUIMonoBattleReplayControl : _AALBasicUIWndMono {
    public GameObject btnReturn;
    //战争迷雾
    public WCGGGUIMonoCommonToggle monoTgeWarFog;
    //暂停按钮
    public WCGGGUIMonoCommonToggle monoTgePlay;
    //快进
    public GameObject btnFastFoward;
    //快进按钮描述
    public Text txtFastFoward;

    static public string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_battle_replay_control";
        }
    }
}
