/*
 * Pools operation progress windows under a parent transform that is stored as given, null
 * included. Creation clones the template, places it at the parent's origin with unit scale, wraps
 * it and hides it. Reset calls resetWnd, and discard calls the window's discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGOperationProgressCache : _ATWCGUICacheController<WCGGGUIWndOperationProgress, WCGGGUIMonoOperationProgress>
{
    private Transform _m_tParentTrans = null;

	public WCGOperationProgressCache(Transform _parent, int _minCount, int _maxCount)
        : base(_minCount, _maxCount)
    {
		_m_tParentTrans = _parent;
	}

	override protected WCGGGUIWndOperationProgress _createItem(WCGGGUIMonoOperationProgress _template)
    {
        if (_template == null)
        {
            return null;
        }

        // Only the template is null-checked during creation; the clone and the new window are used
        // directly.
        WCGGGUIMonoOperationProgress operationProgress = GameObject.Instantiate(_template);
		// SetParent keeps world values by default, so local position and scale are set explicitly
		// afterwards.
		operationProgress.transform.SetParent(_m_tParentTrans);
		operationProgress.transform.localPosition = Vector3.zero;
		operationProgress.transform.localScale = Vector3.one;

        WCGGGUIWndOperationProgress wnd = new WCGGGUIWndOperationProgress(operationProgress);
		wnd.hideWnd();
        return wnd;
	      }

	      override protected string _warningTxt
	{
		      get
		      {
			      return "WCGOperationProgressCache";
		      }
	}

	      override protected void _discardItem(WCGGGUIWndOperationProgress _item)
	{
		      if(_item != null)
		      {
			      _item.discard();
		}
	}
	      override protected void _onInit(WCGGGUIMonoOperationProgress _template)
	{
	      }
	      override protected void _resetItem(WCGGGUIWndOperationProgress _item)
	{
			if (_item != null)
			{
				_item.resetWnd();
			}
		}

	      override protected void _discard()
	{
	}
}
