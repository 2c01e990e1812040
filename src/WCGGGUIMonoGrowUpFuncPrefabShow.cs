/*
 * Sub-prefab component that only exposes a close button.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoGrowUpFuncPrefabShow : ALBasicSubPrefabMono
{
    public GameObject btnClose;
}
