/*
 * Grade display with an Animator, name, icon, stars, score, score change arrows and delta text.
 * Two inspector tables drive its animations. The first is keyed by grade change state and by
 * whether the grade is new, and gives trigger names and times for showing and hiding. The second
 * is keyed by star animation type and gives an animation name. The two getters below scan these
 * tables.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using GarvaFen;
using System.Collections.Generic;

[Serializable]
public class WCGGUIGradeAnimData{
    public EWCGGradeChange state;
    public bool isNewGrade;
    public string triggerShowName;
    public float playShowTime;
    public string triggerHideName;
    public float playHideTime;
}

[Serializable]
public class WCGGUIGradeStarAnimData{
    public EWCGGradeStarAnim animType;
    public string animName;
}

public class WCGGGUIMonoGrade : _AALBasicUIWndMono {

    public Animator anim;
    public Text txtGradeName;
    public RawImage icon;
    public List<WCGGGUIMonoGradeStar> monoStarList;
    public List<WCGGUIGradeAnimData> gradeAnimDataList;
    public List<WCGGUIGradeStarAnimData> starAnimDataList;
    public GameObject legendGo;
    public GameObject starGo;
    public Text txtScore;
    public GameObject upArrowMark;
    public GameObject downArrowMark;
    public Text txtDeltaScore;
    public float star_anim_delay;

    /// <summary>
    /// Both the state and the new-grade flag must match, so one state needs separate entries for
    /// true and false. The first match wins; the result is null when the list is null or nothing
    /// matches.
    /// </summary>
    public WCGGUIGradeAnimData getGradeAnimData(EWCGGradeChange _state, bool _isNewGrade){
        if (null == gradeAnimDataList)
            return null;
        WCGGUIGradeAnimData gradeAnimData = null;
        for(int i = 0; i < gradeAnimDataList.Count; ++i){
            gradeAnimData = gradeAnimDataList[i];
            if(null == gradeAnimData)
                continue;
            if (gradeAnimData.state == _state && gradeAnimData.isNewGrade == _isNewGrade)
                return gradeAnimData;
        }
        return null;
    }

    /// <summary>
    /// The first non-null entry with this type wins; otherwise the result is null.
    /// </summary>
    public WCGGUIGradeStarAnimData getStarAnimData(EWCGGradeStarAnim _animType){
        if (null == starAnimDataList)
            return null;

        WCGGUIGradeStarAnimData starAnimData = null;
        for (int i = 0; i < starAnimDataList.Count; ++i){
            starAnimData = starAnimDataList[i];
            if (null == starAnimData)
                continue;

            if (starAnimData.animType == _animType)
                return starAnimData;
        }
        return null;
    }

}
