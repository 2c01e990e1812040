using GarvaFen;
using UnityEngine;

/// <summary>
/// A hold on a loaded game prefab; createObj gives a new instance of it.
/// </summary>
public class WCGGPrefabResObj : _ATALObjResObj<GameObject>
{
    protected internal WCGGPrefabResObj(_ATALLoadedObjInfo<GameObject> _loadedInfo)
        : base(_loadedInfo)
    {
    }

    public override _ATALObjResObj<GameObject> cloneResObj()
    {
        return new WCGGPrefabResObj(loadedInfo);
    }
}
