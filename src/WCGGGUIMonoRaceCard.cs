/*
 * Race card window made of a race tab list and per-entry atlas grids, each in serializable
 * WCGGUIRaceCardData with a recommend_condition and actor type. It also holds unlock count and
 * team config texts, objects tied to the unlock count, and a card shop button.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class WCGGUIRaceCardData{
    public int recommend_condition;
    public EWCGActorType actorType;
    public WCGGGUIMonoCardAtlasGrid monoCardGrid;
}
public class WCGGGUIMonoRaceCard : _AALBasicUIWndMono{
    public List<WCGGGUIMonoCommonRaceTabItem> monoRaceTabList;
    public List<WCGGUIRaceCardData> raceCardGridList;
    public Text txtUnlockCardNum;
    public Text TeamConfigName;
    public List<GameObject> showUnlockNumTextList;
    public GameObject gotoCardShopBtn;
}
