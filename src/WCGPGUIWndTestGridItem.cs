/*
 * Item window for the test grid: setTxt writes an index as the item's text and reset clears it to
 * empty, and both skip when the mono is not loaded.
 */
using System;
using GarvaFen;
using UnityEngine;

public class WCGPGUIWndTestGridItem : _AWCGPGUIBasicGridItemWnd<WCGPGUIMonoTestGridItem>
{
    #region 构造函数部分
	public WCGPGUIWndTestGridItem(WCGPGUIMonoTestGridItem _wnd):base(_wnd)
	{}
    #endregion

    //=========================================
    public void setTxt(int _idx)
    {
        if (null == wnd)
        {
            return;
        }
        // For example, 12 is shown as "12" through ToString.
        wnd.info.text = _idx.ToString();
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (null == wnd)
        {
            return;
        }
        wnd.info.text = String.Empty;
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
    }

}
