/*
 * Keeps reusable copies of one range marker prefab for a single effect range type: copies survive
 * scene loads, are hidden when returned and are released through ALCommon when discarded.
 */
using UnityEngine;

using GarvaFen;

/// <summary>
/// Pool of range markers made from one prefab, one pool per effect range type. Pooled markers are
/// hidden.
/// </summary>
public class WCGRangeTagCache : _AALCacheController<_AWCGBasicRangeTagMono, _AWCGBasicRangeTagMono>
{
    private EWCGEffectRangeType _m_eRangeType;

    public WCGRangeTagCache(EWCGEffectRangeType _rangeType) : base(1, 8)
    {
        _m_eRangeType = _rangeType;
    }

    protected override _AWCGBasicRangeTagMono _createItem(_AWCGBasicRangeTagMono _template)
    {
        if (null == _template)
        {
            Debug.LogError("_template == null");
            return null;
        }

        _AWCGBasicRangeTagMono _item = UnityEngine.Object.Instantiate(_template);
        // Keeps each copy alive across scene loads, so pooled markers stay usable after a level
        // changes.
        UnityEngine.Object.DontDestroyOnLoad(_item.gameObject);
        return _item;
    }

    protected override string _warningTxt
    {
        // The range type tells this pool's warnings apart from those of the other range types'
        // pools.
        get { return "RangeTagCache " + _m_eRangeType; }
    }

    protected override void _discardItem(_AWCGBasicRangeTagMono _item)
    {
        if (null != _item)
        {
            ALCommon.releaseGameObj(_item.gameObject);
        }
    }

    protected override void _onInit(_AWCGBasicRangeTagMono _template)
    {

    }

    protected override void _resetItem(_AWCGBasicRangeTagMono _item)
    {
        if (null == _item)
        {
            return;
        }
        // Hides a returned marker so that it does not stay visible in the scene while pooled.
        ALUGUICommon.setGameObjEnable(_item, false);
    }
}
