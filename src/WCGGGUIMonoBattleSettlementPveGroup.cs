/*
 * Holds the PvE settlement group's buttons (close, play again, next level, next chapter), the
 * chapter lock object and the unlock level text.
 */
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoBattleSettlementPveGroup : GarvaFen._AALBasicUIWndMono {

    public GameObject btnClose;
    public GameObject btnPlayAgain;
    public GameObject btnNextLevel;
    public GameObject btnNextChapter;
    public GameObject goNextChpaterLock;
    public Text txtUnlockLevel;
}
