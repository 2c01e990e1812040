/*
 * Result background with both sides' scores, the victory, fail and draw objects, and the battle
 * time text.
 */
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoResultBackGroud : GarvaFen._AALBasicUIWndMono {

    public Text txtScoreSelf;
    public Text txtScoreEnemy;
    public GameObject victory;
    public GameObject fail;
    public GameObject draw;
    public Text txtBattleTime;
}
