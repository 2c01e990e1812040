/*
 * Shows one user-center message as a row, and a click asks the SDK protocol manager to process the
 * entry at the stored index.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndSDKUserCenterGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoSDKUserCenterGridItem> {
	//下面的为自定义变量和方法

    private int _m_iIndex;

    public WCGGGUIWndSDKUserCenterGridItem(WCGGGUIMonoSDKUserCenterGridItem _wnd) : base(_wnd) { }

    protected override void _onDiscard()
    {
    }

	protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if(null == wnd)
        {
            return;
        }

        ALUGUICommon.combineBtnClick(wnd.btnClickItem, _onClickItemBtn);
    }

    private void _onClickItemBtn(GameObject _go)
    {       
        WCGSingleton<WCGSDKMainId002ProtocolMgr>.instance.reqProcessUserCenterByIndex(_m_iIndex);    
    }

    public void refreshItem(int _index, string _msg)
    {
        // A null or empty message keeps the index and label from the previous refresh.
        if(null == wnd || string.IsNullOrEmpty(_msg))
        {
            return;
        }

        _m_iIndex = _index;
        ALUGUICommon.setLabelTxt(wnd.txtItemName, _msg);
    }
}
