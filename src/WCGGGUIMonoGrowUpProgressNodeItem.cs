/*
 * Growth progress node whose serialized state-to-object pairs decide which objects are enabled for
 * a level state and for a task state. ChgLevelState and ChgTaskState each walk their list. For
 * every pair, they call ALUGUICommon.setGameObjEnable with true only when the pair's state equals
 * the given state, and false otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// Pairs an EGrowUpTaskState with the object tied to that state.
/// </summary>
[Serializable]
public class WCGGGUIGrowUpTaskStateToGoPair
{
    public EGrowUpTaskState state;
    public GameObject goShow;
}

/// <summary>
/// Pairs an EGrowUpLevelState with the object tied to that state.
/// </summary>
[Serializable]
public class WCGGGUIGrowUpLevelStateToGoPair
{
    public EGrowUpLevelState state;
    public GameObject goShow;
}

public class WCGGGUIMonoGrowUpProgressNodeItem : _TALUGUIMonoGridItem
{
    public List<WCGGGUIGrowUpLevelStateToGoPair> pairLevelStateToGoList;
    public List<WCGGGUIGrowUpTaskStateToGoPair> pairTaskStateToGoList;
    public GameObject goTaskStateContainer;
    public GameObject btnShowGoToPanel;
    public Text txtLevel;    
    public GameObject goNextNodLine;
    public WCGGGUIMonoGrowUpProgressNodeGoToPanel monoGoToPanel;

    /// <summary>
    /// A null list leaves every object untouched, and null entries are skipped. Several pairs with
    /// the same state all get true, and if no pair matches, every listed object gets false.
    /// </summary>
    public void ChgLevelState(EGrowUpLevelState _state)
    {
        if(null == pairLevelStateToGoList)
        {
            return;
        }

        for(int i = 0; i < pairLevelStateToGoList.Count; ++i)
        {
            if(null == pairLevelStateToGoList[i])
            {
                continue;
            }

            // Example: with pairs (A, goA) and (B, goB) and _state B, goA gets false and goB gets
            // true.
            ALUGUICommon.setGameObjEnable(pairLevelStateToGoList[i].goShow, pairLevelStateToGoList[i].state == _state);
        }
    }

    /// <summary>
    /// Follows the same rules as ChgLevelState, applied to the task state list.
    /// </summary>
    public void ChgTaskState(EGrowUpTaskState _state)
    {
        if (null == pairTaskStateToGoList)
        {
            return;
        }

        for (int i = 0; i < pairTaskStateToGoList.Count; ++i)
        {
            if (null == pairTaskStateToGoList[i])
            {
                continue;
            }

            ALUGUICommon.setGameObjEnable(pairTaskStateToGoList[i].goShow, pairTaskStateToGoList[i].state == _state);
        }
    }
}
