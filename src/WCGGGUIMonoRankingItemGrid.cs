/*
 * Declares a ranking row and a grid typed to hold those rows. Each row has separate objects for
 * icon and text rank display, a player icon, a grade icon and a click target.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoRankingItem : _TALUGUIMonoGridItem {
    // 前三名的icon
    public GameObject iconRankGo;
    public Image iconRanking;
    public Text txtRanking;

    // 第四名以后的ranking text
    public GameObject rankingTxtGo;

    // 头像和名称
    public WCGGGUIMonoPlayerIcon monoPlayerIcon;

    public WCGGGUIMonoGradeIcon monoGrades;

    public GameObject clickBtn;
}

public class WCGGGUIMonoRankingItemGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoRankingItem> {
}
