/*
 * Wraps a lineup grid sub-window in a singleton window on the ADDITION layer and forwards lineup
 * data to it. The grid exists only after _onWndInitDone builds it from the loaded mono's
 * lineupInfoGrid; until then both refresh methods return without doing anything. Reset and discard
 * are passed down to the grid, and discard drops the reference so a later init builds a fresh
 * grid.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndCommonLineupInfoBar : _AWCGGGUIBasicWnd<WCGGGUIMonoCommonLineupInfoBar>
{
    private WCGGGUIWndCommonLineupInfoGrid _m_wLineupInfoGrid;

    public WCGGGUIWndCommonLineupInfoBar()
        : base(EALUIWndLayer.ADDITION)
    { }

    /// <summary>
    /// The static initializer already creates the instance, so the null branch here is only a
    /// fallback for when _g_instance is null.
    /// </summary>
    public static WCGGGUIWndCommonLineupInfoBar instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndCommonLineupInfoBar();
            }

            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoCommonLineupInfoBar.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoCommonLineupInfoBar.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onDiscard()
    {
        if (_m_wLineupInfoGrid != null)
        {
            _m_wLineupInfoGrid.discard();
        }
        _m_wLineupInfoGrid = null;
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wLineupInfoGrid != null)
        {
            _m_wLineupInfoGrid.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        _m_wLineupInfoGrid = new WCGGGUIWndCommonLineupInfoGrid(wnd.lineupInfoGrid);
    }

    public void refreshLineupInfo(List<WCGTeamMemberInfo> _list)
    {
        if (_m_wLineupInfoGrid == null)
        {
            return;
        }

        // A null or empty list hides the grid and any other list shows it, but in both cases the
        // list, null included, is still passed on to refreshTeamLineupInfo below.
        if (_list == null || _list.Count < 1)
        {
            _m_wLineupInfoGrid.hideWnd();
        }
        else
        {
            _m_wLineupInfoGrid.showWnd();
        }
            
        _m_wLineupInfoGrid.refreshTeamLineupInfo(_list);
    }

    public void refreshByTeamMemberInfo(WCGTeamMemberInfo _info)
    {
        if (_m_wLineupInfoGrid == null)
        {
            return;
        }
         
        _m_wLineupInfoGrid.refreshByTeamMemberInfo(_info);
    }

    static WCGGGUIWndCommonLineupInfoBar _g_instance = new WCGGGUIWndCommonLineupInfoBar();
}
