/*
 * Pools copies of one 3D actor race object for a single model index under a shared root. It
 * mirrors the 2D cache but drives a plain Animator instead of an FSM. Copies are cloned from the
 * template without an init call, and reset restores Animator speed and the idle trigger before
 * disabling the object.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 这个画面拥有的 WCGActor3DModel实例对象池
/// </summary>
public class WCGActor3DModelCache : _AALCacheController<WCGActorRace, WCGActorRace>
{
    private WCGModelIndex _m_modelIndex = null;
    private GameObject _m_gRootGo = null;

    public WCGActor3DModelCache(WCGModelIndex _index, GameObject _parent)
        : base(2, 50)
    {
        _m_modelIndex = _index;
        _m_gRootGo = _parent;
    }

    protected override WCGActorRace _createItem(WCGActorRace _template)
    {
        if (_template == null)
        {
            return null;
        }

        WCGActorRace oRet = GameObject.Instantiate(_template);
        if (null != oRet.transform)
        {
            oRet.transform.SetParent(_m_gRootGo.transform);
        }

        return oRet;
    }

    protected override void _discardItem(WCGActorRace _item)
    {
        if (null == _item || null == _item.transform)
        {
            return;
        }

        // Unlike the 2D cache, no discard call is made on the item before its game object is
        // released.
        ALCommon.releaseGameObj(_item);
    }

    protected override string _warningTxt
    {
        get
        {
            return "3dmodel_" + _m_modelIndex.mainId + "_" + _m_modelIndex.subId;
        }
    }

    protected override void _onInit(WCGActorRace _template)
    {
    }

    protected override void _resetItem(WCGActorRace _item)
    {
        if (null == _item || null == _item.transform)
        {
            return;
        }

        _item.transform.SetParent(_m_gRootGo.transform);
        _item.transform.localPosition = Vector3.zero;
        _item.transform.localScale = Vector3.zero;
        if (null != _item.animator)
        {
            _item.animator.speed = 1;
            _item.animator.SetTrigger("idle");
        }

        _item.initShow();
        // Only the unit layer is passed here, while the 2D reset passes unit, shadow and trigger
        // layers.
        _item.setLayer(WCGResCommon.WCG_C_LAYER_UNIT);
        ALUGUICommon.setGameObjDisable(_item.gameObject);
    }

    protected override void _discard()
    {
    }
}
