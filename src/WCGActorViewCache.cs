/*
 * Pools actor views, which are plain objects whose Trans is parented under a root created at the
 * world origin. New views are built fresh rather than cloned. Reset re-parents a view to the root
 * and clears it.
 */
using UnityEngine;
using GarvaFen;

public class WCGActorViewCache : _AALCacheController<WCGActorView, WCGActorView>
{
    GameObject _m_gRootGo = null;

    public WCGActorViewCache()
        : base(100, 300)
    {
        _m_gRootGo = new GameObject();
        _m_gRootGo.name = "ActorView_Root";
        _m_gRootGo.transform.position = Vector3.zero;
        _m_gRootGo.transform.eulerAngles = Vector3.zero;
    }

    protected override WCGActorView _createItem(WCGActorView _template)
    {
        // The template is ignored; every new item is a fresh WCGActorView.
        return new WCGActorView();
    }

    protected override void _discardItem(WCGActorView _item)
    {
        if (null == _item)
        {
            return;
        }

        _item.discard();
    }

    protected override string _warningTxt
    {
        get
        {
            return "actorview";
        }
    }

    protected override void _onInit(WCGActorView _template)
    {
        if (null != _template.Trans)
        {
            _template.Trans.SetParent(_m_gRootGo.transform);
            _template.Trans.localPosition = Vector3.zero;
        }
    }

    protected override void _resetItem(WCGActorView _item)
    {
        if (null == _item)
        {
            return;
        }

        _item.Trans.SetParent(_m_gRootGo.transform);
        _item.Trans.localPosition = Vector3.zero;
        _item.Clear();
    }

    protected override void _discard()
    {
        // Unlike the model caches, this cache creates its own root, so it releases that root here.
        ALCommon.releaseGameObj(_m_gRootGo);
        _m_gRootGo = null;
    }
}
