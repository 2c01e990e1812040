/*
 * Keeps at most one pooled range tag for the building view being placed. initDefaultRangeTag
 * returns any previous tag to the cache, remembers the view, pops a tag and sets its width from
 * def_rang_show. refreshBuildingDefaultRangeTagPos then moves the tag to the view's RealPos on
 * each call, and clear releases both. The singleton is built eagerly and reads its prefab from
 * WCGGameCommonInfo.
 */
using GarvaFen;
using UnityEngine;

public class WCGBuildingDefaultRangeMgr
{
    private static WCGBuildingDefaultRangeMgr _g_instance = new WCGBuildingDefaultRangeMgr();
    WCGBuildingRangeTagCache _m_gcCache;

    _AWCGBasicRangeTagMono _m_sRangeTag;

    WCGActorView _m_cbvCreateBuildingView;

    public WCGBuildingDefaultRangeMgr()
    {
        _m_gcCache = new WCGBuildingRangeTagCache();
        _m_gcCache.init(WCGGameCommonInfo.instance.obj.actor_def_rang_prefab);
    }

    public static WCGBuildingDefaultRangeMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGBuildingDefaultRangeMgr();
            }
            return _g_instance;
        }
    }

    public _AWCGBasicRangeTagMono popRangeTag()
    {
        _AWCGBasicRangeTagMono _tag = null;
        if (_m_gcCache != null)
        {
            _tag = _m_gcCache.popItem();
            ALUGUICommon.setGameObjEnable(_tag, true);
        }

        return _tag;
    }

    /// <summary>
    /// After this, refresh calls do nothing until the next initDefaultRangeTag.
    /// </summary>
    public void clear()
    {
        if (null != _m_sRangeTag)
        {
            pushbackDefaultRangeTag(_m_sRangeTag);
            _m_sRangeTag = null;
        }
        _m_cbvCreateBuildingView = null;
    }

    public void initDefaultRangeTag(WCGActorView _actorView)
    {
        clear();

        if(_actorView == null || _actorView.actorRef == null)
        {
            return;
        }

        _m_cbvCreateBuildingView = _actorView;

        // clear() has just emptied this field, so a new tag is popped on every init.
        if (_m_sRangeTag == null)
        {
            _m_sRangeTag = popRangeTag();
        }

        if (_m_sRangeTag != null)
        {
            // The cast to float keeps the fraction; for example, def_rang_show 250 gives a width
            // of 2.5.
            _m_sRangeTag.setWidth((float)_actorView.actorRef.def_rang_show / 100);
            _m_sRangeTag.gameObject.SetActive(true);
        }
    }

    //刷新位置
    public void refreshBuildingDefaultRangeTagPos()
    {
        // With no remembered view the tag stays where it is.
        if (_m_cbvCreateBuildingView == null)
        {
            return;
        }

        if (null != _m_sRangeTag && null != _m_sRangeTag.transform)
        {
            _m_sRangeTag.setPos(_m_cbvCreateBuildingView.RealPos);
        }
    }

    //释放
    public void pushbackDefaultRangeTag(_AWCGBasicRangeTagMono _item)
    {
        if (null == _item)
        {
            return;
        }

        if (null == _m_gcCache)
        {
            return;
        }

        _m_gcCache.pushBackCacheItem(_item);
    }
}
