/*
 * Pools bare RectTransform clones of a particle template, with no window wrapper. _onInit is the
 * only place that sets the flag true, so isInitialized reports true only after the base has run
 * that hook. Discard releases the item's game object.
 */
using UnityEngine;
using GarvaFen;

public class WCGParticleCache : _AALCacheController<RectTransform, RectTransform>
{

	private Transform _m_tParentTrans;
    private bool _m_bInit;

	public WCGParticleCache (Transform _parentTrans):base(5, 30)
    {
        _m_bInit = false;
        _m_tParentTrans = _parentTrans;
    }

	public bool isInitialized()
    {
        return _m_bInit;
    }

	override protected string _warningTxt
	{
		get
		{
			return "particle init error";
		}
	}

	override protected void _onInit(RectTransform _template)
	{
		_m_bInit = true;
	}

	override protected RectTransform _createItem(RectTransform _template)
	{
		// A null template yields a null item; otherwise the clone is returned with no parenting or
		// disabling.
		return (_template == null) ? null : GameObject.Instantiate(_template);
	}

	override protected void _discardItem(RectTransform _item)
	{
		if (null == _item)
			return;
		ALCommon.releaseGameObj(_item.gameObject);
	}

	override protected void _resetItem(RectTransform _item)
	{
		if (null == _item)
			return;
		// Reset moves the item back under the stored parent at the local origin and disables it,
		// so a pooled particle is inactive until it is reused.
		_item.transform.SetParent(_m_tParentTrans.transform);
		_item.transform.localPosition = Vector3.zero;
		ALUGUICommon.setGameObjDisable(_item);
	}

	override protected void _discard()
	{
	}
}
