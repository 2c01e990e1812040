/*
 * Detail window fields: an activity time text and a step grid.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoActivityItemDetailWnd : _AALBasicUIWndMono
{
    public Text txtActivityTime;
    public WCGGGUIMonoActivityStepGrid monoStepGrid;
}
