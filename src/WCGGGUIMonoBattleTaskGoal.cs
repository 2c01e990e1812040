/*
 * Battle task goal window with goal star objects, a detail view and its button, an Animation, and
 * an animation table keyed by fade animation type. getAnimData looks up the entry for one type,
 * which gives the animation name to play.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using System;

[Serializable]
public class EWCGBattleTaskGoalDetailAnimData{
    public WCGEFadeAnimType animType;
    public string animName;
}

public class WCGGGUIMonoBattleTaskGoal : _AALBasicUIWndMono {

    public GameObject btnGoalDetailView;
    public List<GameObject> goal_star_list;
    public WCGGGUIMonoBattleTaskGoalDetail monoTaskGoalDetail;

    public List<EWCGBattleTaskGoalDetailAnimData> animData;
    public Animation anim;

    public static string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "win_battle_task_goal";
        }
    }

    /// <summary>
    /// The first non-null entry with a matching type wins. It returns null when the list is null or
    /// no entry matches.
    /// </summary>
    public EWCGBattleTaskGoalDetailAnimData getAnimData(WCGEFadeAnimType _animType){
        if (null == animData)
            return null;
        EWCGBattleTaskGoalDetailAnimData detailAnimData = null;
        for(int i = 0; i < animData.Count; ++i){
            detailAnimData = animData[i];
            if(null == detailAnimData)
                continue;

            if (detailAnimData.animType == _animType)
                return detailAnimData;
        }
        return null;
    }
}
