/*
 * Pools actor operation grid windows under one parent transform. Creation clones the grid template
 * at the parent's origin with unit scale, wraps it and hides the window. Reset calls resetItems
 * and then resetWnd on the window, and discard calls its discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGOperationGridCache : _AALUICacheController<WCGGGUIWndActorOperationGrid, WCGGGUIMonoActorOperationGrid>
{
    private Transform _m_tParentTrans = null;

    public WCGOperationGridCache(Transform _parentTrans, int _minCount, int _maxCount)
        : base(_minCount, _maxCount)
    {
        if (null != _parentTrans)
        {
            _m_tParentTrans = _parentTrans;
        }
    }

    override protected WCGGGUIWndActorOperationGrid _createItem(WCGGGUIMonoActorOperationGrid _template)
    {
        if (_template == null)
        {
            return null;
        }

		WCGGGUIMonoActorOperationGrid grid = GameObject.Instantiate(_template);
        if (null == grid)
        {
            return null;
        }

		// SetParent keeps world values by default, hence the explicit local position and scale
		// that follow.
		grid.transform.SetParent(_m_tParentTrans);
		grid.transform.localPosition = Vector3.zero;
        grid.transform.localScale = Vector3.one;

		WCGGGUIWndActorOperationGrid wnd = new WCGGGUIWndActorOperationGrid(grid);
        if (wnd == null)
        {
            ALCommon.releaseGameObj(grid);
            return null;
        }

        wnd.hideWnd();
        return wnd;
	}

	override protected string _warningTxt
	{
		get
		{
			return "WCGOperationGridCache";
		}
	}

	    override protected void _discardItem(WCGGGUIWndActorOperationGrid _item)
	    {
		    if(_item != null)
		    {
			    _item.discard();
		    }
	    }
	    override protected void _onInit(WCGGGUIMonoActorOperationGrid _template)
	    {
	    }
	    override protected void _resetItem(WCGGGUIWndActorOperationGrid _item)
	    {
		    if(_item != null)
		    {
				// Reset calls both window reset methods, resetItems first. The cache itself does
				// no re-parenting here, so a grid that was moved keeps its current parent when
				// pooled.
				_item.resetItems();
				_item.resetWnd();
			}
	    }

	    override protected void _discard()
	    {
	    }
}
