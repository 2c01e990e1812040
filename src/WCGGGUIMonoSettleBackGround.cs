/*
 * Settlement background with both sides' scores and the victory, fail and draw objects. Unlike the
 * result background, it has no time text and loads its own object from the battle bundle.
 */
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoSettleBackGround : GarvaFen._AALBasicUIWndMono {

    public Text txtScoreSelf;
    public Text txtScoreEnemy;
    public GameObject victory;
    public GameObject fail;
    public GameObject draw;

    public static string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "win_battle_settle_bg";
        }
    }
}
