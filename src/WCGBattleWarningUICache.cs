/*
 * Pools battle warning windows cloned from a template component and kept under one parent
 * transform at zero local position and unit scale. _createItem clones, parents and wraps the
 * template. _resetItem puts a used item's window transform back under that same parent with the
 * same position and scale. Discard delegates to the window's own discard.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// Pool of warning items. It exposes its parent so callers can re-attach items.
/// </summary>
public class WCGBattleWarningUICache : _ATWCGUICacheController<WCGGGUIWndBattleWarningItem, WCGGGUIMonoBattleWarningItem>
{
    private Transform _m_tParentTrans = null;

    public WCGBattleWarningUICache(Transform _parent, int _minCount, int _maxCount)
        : base(_minCount, _maxCount)
    {
        if (null != _parent)
        {
            _m_tParentTrans = _parent;
        }
    }

    public Transform ParentTrans
    {
        get
        {
            return _m_tParentTrans;
        }
    }

    override protected WCGGGUIWndBattleWarningItem _createItem(WCGGGUIMonoBattleWarningItem _template)
    {
        if (_template == null)
        {
            return null;
        }

        WCGGGUIMonoBattleWarningItem item = UnityEngine.Object.Instantiate(_template);
        if (null == item)
            return null;

        // SetParent with its default keeps world values, so local position and scale are set
        // afterwards to pin the clone to the parent's origin at unit scale.
        item.transform.SetParent(_m_tParentTrans);
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;

        WCGGGUIWndBattleWarningItem wnd = new WCGGGUIWndBattleWarningItem(item);
        return wnd;
    }

    override protected string _warningTxt
    {
        get
        {
            return "WCGBattleWarningUICache";
        }
    }

    override protected void _discardItem(WCGGGUIWndBattleWarningItem _item)
    {
        if (_item != null)
        {
            _item.discard();
        }
    }
    override protected void _onInit(WCGGGUIMonoBattleWarningItem _template)
    {
    }
    override protected void _resetItem(WCGGGUIWndBattleWarningItem _item)
    {
        if (_item != null)
        {
            // Re-attaching on reset undoes any move made through ParentTrans while the item was in
            // use. Without it, a recycled item would stay under its last parent.
            _item.wnd.transform.SetParent(_m_tParentTrans);
            _item.wnd.transform.localPosition = Vector3.zero;
            _item.wnd.transform.localScale = Vector3.one;
        }
    }

    override protected void _discard()
    {
    }
}
