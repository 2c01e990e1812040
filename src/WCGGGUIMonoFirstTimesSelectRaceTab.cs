/*
 * Toggle-based tab for one race, with its own animation and item grid. getAnimData returns the
 * first non-null animDataList entry whose animation type matches, or null when the list is null or
 * nothing matches.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;
using System;

/// <summary>
/// Serialized row mapping a tab animation type to an animation name and its duration.
/// </summary>
[System.Serializable]
public class EWCGSelectRaceTabAnimData
{
    public EWCGSelectRaceTabAnim animType;
    public string animName;
    public float durationTime;
}

public class WCGGGUIMonoFirstTimesSelectRaceTab : WCGGGUIMonoCommonToggle
{
    #region DATA
    public long raceId;
    #endregion

    #region UI
    public Animation anim;
    public WCGGGUIMonoCommonItemGrid monoItemGrid;
    public List<EWCGSelectRaceTabAnimData> animDataList;
    #endregion

    public EWCGSelectRaceTabAnimData getAnimData(EWCGSelectRaceTabAnim _animType)
    {
        if (animDataList == null)
        {
            return null;
        }

        EWCGSelectRaceTabAnimData _res = null;

        for (int i = 0; i < animDataList.Count; i++)
        {
            _res = animDataList[i];
            if (_res == null)
            {
                continue;
            }

            if (_res.animType == _animType)
            {
                return _res;
            }
        }

        return null;
    }
}
