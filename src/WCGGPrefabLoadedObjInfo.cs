using GarvaFen;
using UnityEngine;

/// <summary>
/// A prefab of the game resources (model, sfx, audio): the loaded prefab stays in the bundle and
/// each user gets its own instance, destroyed when released.
/// </summary>
public class WCGGPrefabLoadedObjInfo : _AWCGResIndexLoadedObjInfo<GameObject>
{
    protected internal WCGGPrefabLoadedObjInfo(WCGBasicResIndexInfo _index, _ATALObjCore<GameObject> _objCore)
        : base(_index, WCGGameResCore.instance, _objCore)
    {
    }

    protected override _ATALObjResObj<GameObject> _createResObj()
    {
        return new WCGGPrefabResObj(this);
    }

    protected internal override GameObject _cloneObj()
    {
        if (null == obj)
        {
            return null;
        }

        return Object.Instantiate(obj);
    }

    protected internal override void _releaseCloneObj(GameObject _obj)
    {
        ALCommon.releaseGameObj(_obj);
    }
}
