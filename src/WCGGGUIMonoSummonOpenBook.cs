/*
 * Sub-prefab for the summon book, holding the open animation duration.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoSummonOpenBook : ALBasicSubPrefabMono
{
    public float anim_open_duration;
}
