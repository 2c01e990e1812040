/*
 * Inspector references for a creeps-point detail panel: close button, icon, and texts for name,
 * refresh time and interval, reward and special rule.
 */
using System;
using GarvaFen;
using UnityEngine;
using LitJson;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class WCGGGUIMonoDungeonCreepsDetail : _AALBasicUIWndMono
{
    public GameObject btnClose;
    public Text txtName;
    public Image icon;
    public Text txtRefreshTime;
    public Text txtRefreshInterval;
    public Text txtBeatReward;
    public Text txtSpecialRule;
}
