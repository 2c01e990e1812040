/*
 * Holds public references for a grade display: an icon texture, a row of stars with matching
 * backgrounds, description and score texts, and two lists of GameObjects.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoGradeIcon : _AALBasicUIWndMono {
    // 段位图标
    public RawImage texIcon;
    // 星星Paren
    public RectTransform rectStarParen;
    public List<RectTransform> starList;
    public List<RectTransform> starBgList;

    public Text txtGradesDesc;

    public Text txtLegendScore;
    public RectTransform rectLegeondScore;

    public List<GameObject> InvolvedShow;
    public List<GameObject> NotInvolvedShow;
}
