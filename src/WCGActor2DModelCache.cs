/*
 * Pools copies of one 2D actor model for a single model index, and hangs every copy under a shared
 * root object. The base cache calls back into the overrides here. _createItem clones the template
 * and runs its init, _resetItem puts a copy back into a hidden idle state, and _discardItem tears
 * a copy down. The owning manager keeps one such cache per model index.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 这个画面拥有的 WCGActorModel实例对象池
/// </summary>
public class WCGActor2DModelCache : _AALCacheController<WCGActorModel, WCGActorModel>
{
    /// <summary>
    /// Model index this pool serves. It is exposed through modelIndex so the manager can attach
    /// popped copies under it, and it is also used in _warningTxt.
    /// </summary>
    private WCGModelIndex _m_modelIndex = null;
    private GameObject _m_gRootGo = null;

    public WCGActor2DModelCache(WCGModelIndex _index, GameObject _parent)
        : base(5, 50)
    {
        _m_modelIndex = _index;
        _m_gRootGo = _parent;
    }

    public WCGModelIndex modelIndex
    {
        get
        {
            return _m_modelIndex;
        }
    }

    protected override WCGActorModel _createItem(WCGActorModel _template)
    {
        if (null == _template)
        {
            return null;
        }

        WCGActorModel oRet = GameObject.Instantiate(_template);
        if (null != oRet)
        {
            oRet.init();
            if (null != oRet.transform)
            {
                oRet.transform.SetParent(_m_gRootGo.transform);
            }
        }

        return oRet;
    }

    protected override void _discardItem(WCGActorModel _item)
    {
        if (null == _item || null == _item.transform)
        {
            return;
        }

        _item.discard();

        ALCommon.releaseGameObj(_item);
    }

    protected override string _warningTxt
    {
        get
        {
            // For mainId 3 and subId 7 this yields "2dmodel_3_7".
            return "2dmodel_" + _m_modelIndex.mainId +"_" + _m_modelIndex.subId;
        }
    }

    protected override void _onInit(WCGActorModel _template)
    {
    }

    protected override void _resetItem(WCGActorModel _item)
    {
        if (null == _item || null == _item.transform)
        {
            return;
        }

        _item.transform.SetParent(_m_gRootGo.transform);
        _item.transform.localPosition = Vector3.zero;
        // Zero scale, together with disabling the object at the end, keeps the pooled copy
        // invisible until something rescales it.
        _item.transform.localScale = Vector3.zero;
        _item.changeAnimSpeed(1);
        _item.setGroundShow(true);
        if (_item.FSM != null)
        {
            _item.FSM.SetAttack(false);
            _item.FSM.SetMove(false);
            _item.FSM.StopFSM();
        }

        _item.initShow();
        _item.setLayer(WCGResCommon.WCG_C_LAYER_UNIT, WCGResCommon.WCG_C_LAYER_UNIT_SHADOW, WCGResCommon.WCG_C_LAYER_TRIGGER);
        _item.setColor(Color.white);
        _item.setTrigger("idle");
        ALUGUICommon.setGameObjEnable(_item.gameObject, false);
    }

    protected override void _discard()
    {
    }
}
