/*
 * Holds the serialized parts of one activity step row: texts, reward, go-to and lock buttons,
 * reward and cost grids, and an object list for each display state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// Serializable pairing of a step number with the list of objects tied to it.
/// </summary>
[Serializable]
public class WCGActivityStepShow
{
    public int step;
    public List<GameObject> showList;
}

public class WCGGGUIMonoActivityStepItem : _AALBasicUIWndMono
{
    public Text txtName;
    public Text txtDesc;
    public Text txtLeftCanCompleteTimes;
    public GameObject getRewardBtn;
    public GameObject goToBtn;
    public List<GameObject> canGetReward;
    public List<GameObject> noComplete;
    public List<GameObject> gotRewardDone;
    public List<GameObject> canNotJoin;
    public WCGGGUIMonoTaskRewardGrid monoRewardGrid;
    public WCGGGUIMonoCommonPlayerResGrid monoPlayerResCostGrid;
    public GameObject lockBtn;
}
