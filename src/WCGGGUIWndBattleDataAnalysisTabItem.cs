// filename: WCGGGUIWndBattleDataAnalysisTabItem.cs
#pragma warning disable 0169

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using GarvaFen;

/// <summary>
/// _AALGUIBasicWnd 的逻辑业务封装 
/// </summary>
public class WCGGGUIWndBattleDataAnalysisTabItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleDataAnalysisTabItem>
{

    /// <summary>
    /// A single callback that receives this tab when its select button is clicked. When it is null,
    /// clicks do nothing. The setter replaces the callback rather than combining with it.
    /// </summary>
    private System.Action<WCGGGUIWndBattleDataAnalysisTabItem> _m_dClickDelegate;
    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndBattleDataAnalysisTabItem(WCGGGUIMonoBattleDataAnalysisTabItem _wnd) : base(_wnd)
    {
        _m_dClickDelegate = null;
    }

	#region 属性接口

    public System.Action<WCGGGUIWndBattleDataAnalysisTabItem> clickDelegate
    {
        get
        {
            return _m_dClickDelegate;
        }
        set
        {
            _m_dClickDelegate = value;
        }
    }

	#endregion

    #region 外部接口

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
        
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // Hooked here because the select button is reached through wnd, which exists only after
        // init.
        ALUGUICommon.combineBtnClick(wnd.btnSelect,_onClickSelectButton);
    }

    /// <summary>
    /// Sets only the toggle's state; the delegate is not called from here. It does nothing when wnd
    /// or the toggle is missing.
    /// </summary>
    public void setSelected(bool _isSelect)
    {
        if(null == wnd)
        {
            return;
        }
		if(null != wnd.tgeSelect)
		{
			wnd.tgeSelect.isOn = _isSelect;
		}
    }

    /// <summary>
    /// Passes this tab so that one handler can serve several tabs and tell them apart.
    /// </summary>
    private void _onClickSelectButton(GameObject _go)
    {
        if(null != _m_dClickDelegate)
        {
            _m_dClickDelegate(this);
        }
    }

    #endregion
}
