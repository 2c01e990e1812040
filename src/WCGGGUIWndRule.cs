/*
 * Shows a rules popup on the ADDITION layer whose title and body are set by callers through
 * refreshWindow. The close button rolls the UI queue back the same way Esc does, and callers can
 * switch the body's ScrollRect on or off.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndRule : _AWCGGGUIBasicWnd<WCGGGUIMonoRule> {
	//下面的为自定义变量和方法


	private static WCGGGUIWndRule _g_instance = new WCGGGUIWndRule();
	/// <summary>
	/// Cached at init only when a scroll view exists; it stays null otherwise.
	/// </summary>
	private ScrollRect _m_srScrollRect;

	protected WCGGGUIWndRule() : base (EALUIWndLayer.ADDITION) { }

	public static WCGGGUIWndRule instance {
		get {
			if( _g_instance == null ) {
				_g_instance = new WCGGGUIWndRule();
			}
			return _g_instance;
		}
	}

	protected override string _monoAssetPath {
		get {
			return WCGGGUIMonoRule.assetPath;
		}
	}

	protected override string _monoObjName {
		get {
			return WCGGGUIMonoRule.objName;
		}
	}

	protected override ALResourceCore _resourceCore {
		get {
			return WCGGameResCore.instance;
		}
	}

	protected override void _onShowWnd() {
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
		if(wnd == null)
		{
			return;
		}
		
		ALUGUICommon.combineBtnClick(wnd.btnClose,_onClickCloseBtn);

        if(wnd.scrollView != null)
        {
            _m_srScrollRect = wnd.scrollView.GetComponent<ScrollRect>();
        }
	}
	
	//更新窗口
	public void refreshWindow(string _title, string _content)
	{
	    // This does not check wnd, so the window must already be built.
	    ALUGUICommon.setLabelTxt(wnd.txtTitle, _title);
        ALUGUICommon.setLabelTxt(wnd.txtContent, _content);
	}
	
	private void _onClickCloseBtn(GameObject _go)
	{
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
	}

    /// <summary>
    /// Does nothing when no ScrollRect was found at init.
    /// </summary>
    public void enableScrollRect(bool _isEnbale)
    {
        if(_m_srScrollRect == null)
        {
            return;
        }

        _m_srScrollRect.enabled = _isEnbale;
    }
}
