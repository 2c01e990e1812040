/*
 * Pools actor operation item windows under the transform of the blood window passed to the
 * constructor. Creation clones the item template there at zero local position and unit scale,
 * wraps it and hides the window. Reset re-parents the window transform, zeroes its position and
 * hides it again. Discard calls the window's discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGOperationItemCache : _AALUICacheController<WCGGGUIWndActorOperationItem, WCGGGUIMonoActorOperationItem>
{
    private Transform _m_tParentTrans = null;

    public WCGOperationItemCache(WCGGGUIMonoBlood _wnd, int _minCount, int _maxCount)
        : base(_minCount, _maxCount)
    {
        // The parent is the blood window's own transform. If that window is null, no parent is
        // stored and clones are created at the scene root.
        if (null != _wnd)
        {
            _m_tParentTrans = _wnd.transform;
        }
    }

    override protected WCGGGUIWndActorOperationItem _createItem(WCGGGUIMonoActorOperationItem _template)
    {
        if (_template == null)
        {
            return null;
        }

        WCGGGUIMonoActorOperationItem operationItem = GameObject.Instantiate(_template);
        if (null == operationItem)
        {
            return null;
        }
        // The default SetParent keeps world values, so position and scale are reset locally
        // afterwards.
        operationItem.transform.SetParent(_m_tParentTrans);
        operationItem.transform.localPosition = Vector3.zero;
        operationItem.transform.localScale = Vector3.one;

        WCGGGUIWndActorOperationItem wnd = new WCGGGUIWndActorOperationItem(operationItem);
        if (wnd == null)
        {
            ALCommon.releaseGameObj(operationItem);
            return null;
        }

        wnd.hideWnd();
        return wnd;
	    }

	    override protected string _warningTxt
	    {
		    get
		    {
			    return "WCGOperationItemCache";
		    }
	    }

	    override protected void _discardItem(WCGGGUIWndActorOperationItem _item)
	    {
		    if(_item != null)
		    {
			    _item.discard();
		    }
	    }
	    override protected void _onInit(WCGGGUIMonoActorOperationItem _template)
	    {
	    }
	    override protected void _resetItem(WCGGGUIWndActorOperationItem _item)
	    {
            // The wnd check guards the transform access; an item with a null window reference is
            // pooled without being reset.
            if (_item != null && null != _item.wnd)
		    {
                // Re-parenting brings back items moved elsewhere while in use, but scale is not
                // restored here, unlike at creation.
                _item.wnd.transform.SetParent(_m_tParentTrans);
                _item.wnd.transform.localPosition = Vector3.zero;
			    _item.hideWnd();
		    }
	    }

	    override protected void _discard()
	    {
	    }
}
