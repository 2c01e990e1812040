using GarvaFen;

/// <summary>
/// A loaded resource object found by its resource index of (mainId, subId): the path and name
/// come from the index, the bundle from _resCore. Its users share the one asset (textures,
/// sprites) unless a subclass gives each its own copy.
/// </summary>
public abstract class _AWCGResIndexLoadedObjInfo<T> : _ATALLoadedObjInfo<T> where T : UnityEngine.Object
{
    private WCGBasicResIndexInfo _m_riIndex;
    private ALResourceCore _m_rcResCore;
    private _ATALObjCore<T> _m_ocObjCore;

    protected _AWCGResIndexLoadedObjInfo(WCGBasicResIndexInfo _index, ALResourceCore _resCore, _ATALObjCore<T> _objCore)
        : base(_index)
    {
        _m_riIndex = _index;
        _m_rcResCore = _resCore;
        _m_ocObjCore = _objCore;
    }

    protected override string _getAssetPath(int _mainId, int _subId)
    {
        return _m_riIndex.assetPath;
    }

    protected override string _getObjName(int _mainId, int _subId)
    {
        return _m_riIndex.objName;
    }

    protected override ALResourceCore _getALResourceCore()
    {
        return _m_rcResCore;
    }

    protected override _ATALObjCore<T> _getObjCore()
    {
        return _m_ocObjCore;
    }

    /// <summary>
    /// Hands out the loaded asset itself, so there is no copy to free.
    /// </summary>
    protected internal override T _cloneObj()
    {
        return obj;
    }

    protected internal override void _releaseCloneObj(T _obj)
    {
    }

    protected override void _onInitObj(T _obj)
    {
    }

    protected override void _onDiscard()
    {
    }
}
