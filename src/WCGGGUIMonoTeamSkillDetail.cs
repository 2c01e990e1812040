/*
 * Inspector references for a team skill detail panel: close button, name, icon and description.
 */
using System;
using GarvaFen;
using UnityEngine;
using LitJson;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class WCGGGUIMonoTeamSkillDetail : _AALBasicUIWndMono
{
    public GameObject btnClose;
    public Text txtName;
    public Image icon;
    public Text txtDesc;
}
