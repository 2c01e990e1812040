/*
 * Holds one upgradable card for the list UI and loads its icon texture lazily, at most once
 * between discards. getTexture is a three-state machine over _m_bIsInited and _m_bIsLoaded. The
 * first call starts the load, calls made while loading queue their callbacks, and calls made after
 * loading answer at once. _onIconLoaded stores the texture, creates its object in the shared
 * container and fires the queued callbacks. CompareTo supplies the order used when the grid sorts.
 */
using UnityEngine;
using System;
using GarvaFen;

/// <summary>
/// 能升级卡牌的数据信息
/// <note>
/// A)
///     这里将一个卡片用到显示的信息都重新写了一份,
///     同时直接将entity的信息拿出来用
/// </note>
/// B)
///     每个卡片的数据信息其实应该都是从CardInfoMgr里面直接取出来的，此处仅仅处理UI部分的显示即可
/// </summary>
public class WCGGGUIWndCanUpCardInfo : IComparable<WCGGGUIWndCanUpCardInfo>
{
    public WCGGGUIWndCanUpCardInfo(WCGCardInfo _cardInfo, _AALResObjContainer _textureResContainer)
    {
        _m_dCardInfo = _cardInfo;
        _m_rcResContainer = _textureResContainer;

        _m_bIsInited = false;
        _m_bIsLoaded = false;
        _m_atActorTexture = null;
        _m_dLoadedDelegate = null;
    }

    //----

    public WCGCardInfo CardInfo
    {
        get { return _m_dCardInfo; }
    }
    public int CompareTo(WCGGGUIWndCanUpCardInfo other)
    {
        // For example, recommend_condition 2 sorts ahead of 5; when conditions are equal, actor id
        // 1001 sorts ahead of 1003.
        int queryParam = _m_dCardInfo.actorRef.recommend_condition.CompareTo(other.CardInfo.actorRef.recommend_condition);
        if (queryParam == 0)
        {
            queryParam = _m_dCardInfo.actorRef.id.CompareTo(other.CardInfo.actorRef.id);
        }
        return queryParam;
    }

    public static int sortByRefId(WCGGGUIWndCanUpCardInfo a, WCGGGUIWndCanUpCardInfo b)
    {
        return a._m_dCardInfo.actorRef.id.CompareTo(b._m_dCardInfo.actorRef.id);
    }

    //----

    public void loadTexture()
    {
        // Passing null only starts the load; nothing is notified when it completes.
        this.getTexture(null);
    }

    //----

    public void getTexture(Action<Texture> _delegate)
    {
        #region 首次加载
        if (!_m_bIsInited)
        {
            _m_bIsInited = true;

            // A missing card or actorRef counts as loaded with no texture, so every later call is
            // answered with null straight away.
            if (_m_dCardInfo == null || _m_dCardInfo.actorRef == null)
            {
                _m_bIsLoaded = true;
                if (_delegate != null)
                {
                    _delegate(null);
                }
                return;
            }

            if (_delegate != null)
            {
                _m_dLoadedDelegate += _delegate;
            }
            
            // The callback may arrive later; until it does, _m_bIsLoaded stays false and new
            // callers are queued.
            WCGGTextureResCore.instance.loadObj(_m_dCardInfo.actorRef.icon, _onIconLoaded);
        }
        #endregion
        #region 正在加载 - 增加回调即可
        else if(!_m_bIsLoaded)
        {
            if(_delegate != null)
            {
                _m_dLoadedDelegate += _delegate;
            }
        }
        #endregion
        #region 已经加载 - 直接回调
        else
        {
            if (_delegate != null)
            {
                if (_m_atActorTexture == null)
                {
                    _delegate(null);
                }
                else
                {
                    // Callers receive the texture's obj from the stored resource, not the resource
                    // wrapper itself.
                    _delegate(_m_atActorTexture.obj);
                }
            }
        }
        #endregion
    }

    public void discard()
    {
        _m_rcResContainer = null;
        // Resetting both flags means the next getTexture call starts a fresh load.
        _m_bIsInited = false;
        _m_bIsLoaded = false;
        if (_m_atActorTexture != null)
        {
            _m_atActorTexture.discard();
        }
        _m_atActorTexture = null;
        _m_dLoadedDelegate = null;
    }
    //-------
    // 回调

    protected void _onIconLoaded(_ATALObjResObj<Texture> _resObj)
    {
        // The info is marked loaded even when the result is null, so later getTexture calls answer
        // with null instead of queuing.
        _m_bIsLoaded = true;
        if (_resObj == null)
        {
            return;
        }

        _m_atActorTexture = _resObj;

        if (_m_atActorTexture != null && _m_rcResContainer != null)
        {
            _m_atActorTexture.createObj(_m_rcResContainer);
        }
        if (_m_dLoadedDelegate != null)
        {
            _m_dLoadedDelegate(_m_atActorTexture.obj);
        }
        // Clearing the delegate ensures each queued callback fires only once.
        _m_dLoadedDelegate = null;
    }

    //-------

    private WCGCardInfo _m_dCardInfo;
    private bool _m_bIsInited;
    private bool _m_bIsLoaded;
    private _ATALObjResObj<Texture> _m_atActorTexture;
    private _AALResObjContainer _m_rcResContainer;
    private Action<Texture> _m_dLoadedDelegate;
}
