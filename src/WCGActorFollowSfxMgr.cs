/*
 * Tracks sfx objects attached to an actor view and applies a shared scale and visibility to them.
 * AddSfxObj brings a new effect up to the stored scale and layer, setScale and setVisable update
 * the stored value and reapply it to the list, and ClearSfxObj discards everything. Visibility
 * maps to a render layer: the unit layer when visible, the ignore layer when hidden.
 */
using System.Collections.Generic;
/**
 * 绑定在actorview身上的特效管理
 * */
public class WCGActorFollowSfxMgr
{
	private List<WCGPlaySfxMgr.WCGPlayerSfxObj> _m_lActorFollowSfxList;

    private float _m_fScale;

    private bool _m_bIsVisable;

	public WCGActorFollowSfxMgr(WCGActorView _actorView)
	{
		_m_lActorFollowSfxList = new List<WCGPlaySfxMgr.WCGPlayerSfxObj>();
        _m_fScale = 1;
        _m_bIsVisable = true;
	}

	/// <summary>
	/// Null input is ignored.
	/// </summary>
	public void AddSfxObj(WCGPlaySfxMgr.WCGPlayerSfxObj _sfxObj)
	{
        if (_sfxObj == null)
        {
            return;
        }
		_m_lActorFollowSfxList.Add (_sfxObj);
        if (_sfxObj.sfxRef.is_relation_sfx_scale)
        {
            _sfxObj.setScale(_m_fScale);
        }
        // Reapplies the layer to every tracked sfx, not only the new one.
        if (_m_bIsVisable)
        {
            _setLayer(WCGResCommon.WCG_C_LAYER_UNIT);
        }
        else
        {
            _setLayer(WCGResCommon.WCG_C_LAYER_IGNORE);
        }
	}

    /**
     * 设置特效缩放比
     * @param _scale
     */
    public void setScale(float _scale) 
    {
        _m_fScale = _scale;
        for (int i = 0; i < _m_lActorFollowSfxList.Count; i++) 
        {
            // Only sfx whose definition sets is_relation_sfx_scale follow the scale; the value is
            // stored for later additions either way.
            if (_m_lActorFollowSfxList[i].sfxRef.is_relation_sfx_scale)
            {
                _m_lActorFollowSfxList[i].setScale(_scale);
            }
        }
    }

	public void ClearSfxObj()
	{
		if (_m_lActorFollowSfxList == null) 
						return;
		WCGPlaySfxMgr.WCGPlayerSfxObj _sfxObj = null;
		// The field is replaced before discarding, so changes made to the field during
		// forceDiscard do not touch the list being iterated.
		List<WCGPlaySfxMgr.WCGPlayerSfxObj> _tmpList = _m_lActorFollowSfxList;
		_m_lActorFollowSfxList = new List<WCGPlaySfxMgr.WCGPlayerSfxObj> ();
		//清除
		for (int i = 0; i < _tmpList.Count; i++) 
		{
			_sfxObj = _tmpList[i];
			if(_sfxObj != null)
				_sfxObj.forceDiscard();
		}
		_tmpList.Clear ();
    }

    public void removeSfx(WCGPlaySfxMgr.WCGPlayerSfxObj _sfx)
    {
        if (_sfx == null)
        {
            return;
        }
        // Removes the first matching entry without discarding it; an absent entry is a no-op.
        _m_lActorFollowSfxList.Remove(_sfx);
    }

    /**
     * 设置是否显示
     * @param _visable
     */
    public void setVisable(bool _visable)
    {
        _m_bIsVisable = _visable;
        if (_m_bIsVisable)
        {
            _setLayer(WCGResCommon.WCG_C_LAYER_UNIT);
        }
        else
        {
            _setLayer(WCGResCommon.WCG_C_LAYER_IGNORE);
        }
    }

    /**
     * 设置层级
     * @param _layer
     */
    protected void _setLayer(int _layer)
    {
        if (_m_lActorFollowSfxList == null)
        {
            return;
        }
        WCGPlaySfxMgr.WCGPlayerSfxObj _sfxObj = null;
        for (int i = 0; i < _m_lActorFollowSfxList.Count; i++)
        {
            _sfxObj = _m_lActorFollowSfxList[i];
            if (_sfxObj != null)
            {
                _sfxObj.setLayer(_layer);
            }
        }
    }
}
