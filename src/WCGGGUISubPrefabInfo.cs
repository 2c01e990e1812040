/*
 * Where to find a sub-prefab: bundle path, window object name and parent transform.
 */
using System;
using UnityEngine;

[Serializable]
public class WCGGGUISubPrefabInfo
{
    public string assetPath;
    public string wndObjName;
    public Transform parentObj;
}
