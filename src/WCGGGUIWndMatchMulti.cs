/*
 * Owns one item wrapper for each match-mode widget listed on the multi-match panel. The wrappers
 * are built after the panel widget finishes initialising, and they are discarded with the panel.
 * After discard the list is null, so a later init builds nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndMatchMulti : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoMatchMulti>
{
    /// <summary>
    /// Filled by _onWndInitDone and emptied, then nulled, by _onDiscard.
    /// </summary>
    private List<WCGGGUIWndMatchMultiItem> _m_lQualifyingMultiItemWndList = new List<WCGGGUIWndMatchMultiItem>();

    private bool _m_bIsStopTimeForEnable = false;
    private bool _m_bIsStopTimeForDisable = false;
    private long _m_lLastTime = 0;

    public WCGGGUIWndMatchMulti(WCGGGUIMonoMatchMulti _wnd)
        : base(_wnd)
    {
    }

    //---------------------------------------------------------------------------------------
    protected override void _onShowWnd()
    {

    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
    }
    protected override void _onDiscard()
    {
        if (null != _m_lQualifyingMultiItemWndList) {
            for (int i = 0; i < _m_lQualifyingMultiItemWndList.Count;i++ )
            {
                if (null != _m_lQualifyingMultiItemWndList[i])
                {
                    _m_lQualifyingMultiItemWndList[i].discard();
                }
            }
        }
        _m_lQualifyingMultiItemWndList.Clear();
        // Once the list is null, a later _onWndInitDone skips building items because of its null
        // check.
        _m_lQualifyingMultiItemWndList = null;
    }
    protected override void _onWndInitDone()
    {
        if (null != wnd && null != wnd.multiQualifyGoList && null != _m_lQualifyingMultiItemWndList)
        {
            for (int i = 0; i < wnd.multiQualifyGoList.Count; i++)
            {
                // A missing entry is logged and skipped, so the remaining entries still get
                // wrappers.
                if (null == wnd.multiQualifyGoList[i])
                {
                    Debug.LogError("WCGGGUIMonoMatchMultiItem == null");
                    continue;
                }
                WCGGGUIWndMatchMultiItem wndItem = new WCGGGUIWndMatchMultiItem(wnd.multiQualifyGoList[i]);
                if (null != wndItem)
                {
                    _m_lQualifyingMultiItemWndList.Add(wndItem);
                }
            }
        }
    }
}
