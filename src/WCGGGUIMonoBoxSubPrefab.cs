/*
 * Sub-prefab window view exposing one text label for a fixed item count.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;
public class WCGGGUIMonoBoxSubPrefab : _AALBasicUIWndMono {
    public Text txtFixItemCount;
}
