/*
 * Window view for a first-time race selection screen: race tabs, fight, random and close buttons,
 * a reward item grid, and per-race animation data. getAnimData searches selectDoneAnimData
 * linearly by race id, skips null entries, and returns the first match, or null when the list is
 * null or nothing matches.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;
using System;

/// <summary>
/// Inspector-serialized row pairing a race id with an animation name and its duration.
/// </summary>
[System.Serializable]
public class EWCGSelectRaceAnimData {
    public long raceId;
    public string animName;
    public float durationTime;
}

public class WCGGGUIMonoFirstTimesSelectRace : _AALBasicUIWndMono
{
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_select_race";
        }
    }
    
    #region DATA ATTRIBUTE
    #endregion

    #region UI ATTRIBUTE
    public long defaultSelectRaceId;
    public List<WCGGGUIMonoFirstTimesSelectRaceTab> monoTabList;
    public GameObject btnClose;
    public GameObject btnFight;
    public GameObject btnRandom;
    public WCGGGUIMonoCommonItemGrid monoItemGrid;
    public List<EWCGSelectRaceAnimData> selectDoneAnimData;
    public Animation anim;
    public int randomMinStayTime;
    public AnimationCurve animationCurve;
    #endregion

    #region About UI

    public EWCGSelectRaceAnimData getAnimData(long _raceId)
    {
        if (selectDoneAnimData == null)
        {
            return null;
        }

        EWCGSelectRaceAnimData _res = null;

       for (int i = 0; i < selectDoneAnimData.Count; i++)
        {
            _res = selectDoneAnimData[i];
            if (_res == null)
            {
                continue;
            }

            // With duplicate race ids, only the first entry can ever be returned.
            if (_res.raceId == _raceId)
            {
                return _res;
            }
        }

        return null;
    }
    #endregion
}
