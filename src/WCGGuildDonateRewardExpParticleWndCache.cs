/*
 * Pools guild donation experience particle windows. Besides the parent for the cloned particle
 * template, the cache holds a particle cache and a particle parent transform. Both are handed to
 * every window it constructs, so all windows from one cache share the same particle pool and
 * particle parent. Creation clones, parents at the origin with unit scale, wraps and shows. Reset
 * re-parents and calls resetWnd, and discard calls the window's discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGGuildDonateRewardExpParticleWndCache : _AALUICacheController<WCGGGUIWndGuildDonateReqItemExpParticle, WCGGGUIMonoBaseParticle>
{
	private Transform _m_tParentTrans = null;
    private WCGParticleCache _m_cParticleCache = null;
    private Transform _m_tfParticleParent = null;

    public WCGGuildDonateRewardExpParticleWndCache(Transform _trans, int _minCount, int _maxCount, WCGParticleCache _cache, Transform _paticleParent)
      : base(_minCount, _maxCount)
{
    // Only the window parent is null-checked; the particle cache and particle parent are stored as
    // given, null included.
    if(null != _trans)
    {
	    _m_tParentTrans = _trans;
	    }
        _m_cParticleCache = _cache;
        _m_tfParticleParent = _paticleParent;
    }
    override protected WCGGGUIWndGuildDonateReqItemExpParticle _createItem(WCGGGUIMonoBaseParticle _template)
    {
        if (_template == null)
        {
            return null;
        }

        WCGGGUIMonoBaseParticle blood = GameObject.Instantiate(_template);
        if (null == blood)
        {
            return null;
        }

        blood.transform.SetParent(_m_tParentTrans);
        blood.transform.localPosition = Vector3.zero;
        blood.transform.localScale = Vector3.one;

        // The shared particle cache and particle parent are used only here, passed into each new
        // window's constructor.
        WCGGGUIWndGuildDonateReqItemExpParticle wnd = new WCGGGUIWndGuildDonateReqItemExpParticle(blood, _m_cParticleCache, _m_tfParticleParent);
        if (wnd == null)
        {
            ALCommon.releaseGameObj(blood);
            return null;
        }

        wnd.showWnd();
        return wnd;
    }

    override protected string _warningTxt
    {
        get
        {
            return "GuildDonateRewardExpParticleWndCache";
        }
    }

    override protected void _discardItem(WCGGGUIWndGuildDonateReqItemExpParticle _item)
    {
        if (_item != null)
        {
            _item.discard();
        }
    }
    override protected void _onInit(WCGGGUIMonoBaseParticle _template)
    {
    }
    override protected void _resetItem(WCGGGUIWndGuildDonateReqItemExpParticle _item)
    {
        if (_item != null && null != _item.wnd)
        {
            // Reset restores the parent and local position but not scale, relying on resetWnd for
            // the window's own state.
            _item.wnd.transform.SetParent(_m_tParentTrans);
            _item.wnd.transform.localPosition = Vector3.zero;
            _item.resetWnd();
        }
    }

    override protected void _discard()
    {
    }
}
