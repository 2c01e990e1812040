/*
 * Pools guild donation gold particle windows with the same structure as the experience particle
 * cache. One parent receives the cloned particle templates, and a particle cache plus a particle
 * parent are passed unchanged into each window. Every window made by one instance therefore shares
 * that particle pool and parent. New windows are shown after being placed at the origin with unit
 * scale. Reset re-parents them and calls resetWnd, and discard calls the window's discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGGuildDonateRewardGoldParticleWndCache : _AALUICacheController<WCGGGUIWndGuildDonateReqItemGoldParticle, WCGGGUIMonoBaseParticle>
{
	private Transform _m_tParentTrans = null;
    private WCGParticleCache _m_cParticleCache = null;
    private Transform _m_tfParticleParent = null;

    public WCGGuildDonateRewardGoldParticleWndCache(Transform _trans, int _minCount, int _maxCount, WCGParticleCache _cache, Transform _paticleParent)
      : base(_minCount, _maxCount)
{
    // The window parent falls back to null when absent. The particle cache and its parent are
    // copied without any check, so a null there reaches the window constructor unchanged.
    if(null != _trans)
    {
	    _m_tParentTrans = _trans;
	    }
        _m_cParticleCache = _cache;
        _m_tfParticleParent = _paticleParent;
    }
    override protected WCGGGUIWndGuildDonateReqItemGoldParticle _createItem(WCGGGUIMonoBaseParticle _template)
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

        // This is the only place the stored particle cache and particle parent are read.
        WCGGGUIWndGuildDonateReqItemGoldParticle wnd = new WCGGGUIWndGuildDonateReqItemGoldParticle(blood, _m_cParticleCache, _m_tfParticleParent);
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
            return "GuildDonateRewardGoldParticleWndCache";
        }
    }

    override protected void _discardItem(WCGGGUIWndGuildDonateReqItemGoldParticle _item)
    {
        if (_item != null)
        {
            _item.discard();
        }
    }
    override protected void _onInit(WCGGGUIMonoBaseParticle _template)
    {
    }
    override protected void _resetItem(WCGGGUIWndGuildDonateReqItemGoldParticle _item)
    {
        if (_item != null && null != _item.wnd)
        {
            // Only parent and local position are restored here; scale and other window state are
            // left to resetWnd.
            _item.wnd.transform.SetParent(_m_tParentTrans);
            _item.wnd.transform.localPosition = Vector3.zero;
            _item.resetWnd();
        }
    }

    override protected void _discard()
    {
    }
}
