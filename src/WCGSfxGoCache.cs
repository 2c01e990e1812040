using UnityEngine;
using GarvaFen;

/// <summary>
/// Pool of the effect objects of one sfx prefab (_mergeIndex, its merged main and sub id): copies
/// of the loaded effect, parked hidden under the root while pooled. The bounds come from the sfx
/// table's min and max cache counts.
/// </summary>
public class WCGSfxGoCache : _AALCacheController<WCGSfxMono, WCGSfxMono>
{
    private long _m_lMergeIndex;
    private Transform _m_tRoot;

    public WCGSfxGoCache(long _mergeIndex, Transform _root, int _maxCount, int _minCount)
        : base(_minCount, _maxCount)
    {
        _m_lMergeIndex = _mergeIndex;
        _m_tRoot = _root;
    }

    protected override WCGSfxMono _createItem(WCGSfxMono _template)
    {
        if (null == _template)
        {
            Debug.LogError("WCGSfxGoCache " + _m_lMergeIndex + " has no template");
            return null;
        }

        return Object.Instantiate(_template);
    }

    protected override string _warningTxt
    {
        get { return "WCGSfxGoCache " + _m_lMergeIndex; }
    }

    protected override void _discardItem(WCGSfxMono _item)
    {
        ALCommon.releaseGameObj(_item);
    }

    protected override void _onInit(WCGSfxMono _template)
    {
    }

    /// <summary>
    /// Pooled effects wait hidden under the root.
    /// </summary>
    protected override void _resetItem(WCGSfxMono _item)
    {
        if (null == _item)
        {
            return;
        }

        _item.transform.SetParent(_m_tRoot, false);
        _item.resetSfx();
    }
}
