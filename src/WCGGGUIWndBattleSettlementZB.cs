/*
 * Singleton settlement window that shows a badge for a player honor and then hands control to a
 * step the caller supplies. showPlayerHonorInfo loads the badge view under a root, sets its count
 * once loading ends and stores the next step. Continue, or a direct GoToNextStep call, hides the
 * window and runs that step. The share panel is built at init, shown on each show, and reset or
 * destroyed with the window.
 */
using UnityEngine;
#region Assets -- Custom lib functions.
using UnityEngine.UI;
using GarvaFen;
#endregion // Assets -- Custom lib functions.

public class WCGGGUIWndBattleSettlementZB : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleSettlementZB>
{
	public static WCGGGUIWndBattleSettlementZB instance{ get{
			if( _g_instance == null ) { _g_instance = new WCGGGUIWndBattleSettlementZB(); }
			return _g_instance; }}
	private static WCGGGUIWndBattleSettlementZB _g_instance;
	/// <summary>
	/// Every construction replaces the stored instance, so the getter returns the most recently
	/// built window.
	/// </summary>
	public WCGGGUIWndBattleSettlementZB() : base(EALUIWndLayer.NORMAL)
	{
		_g_instance = this;
	}

	#region  ---_ATWCGGUIBasicWnd<WCGGGUIMonoBattleSettlementZB>
	protected override string _monoAssetPath { get { return WCGGGUIMonoBattleSettlementZB.assetPath; } }
	protected override string _monoObjName { get { return WCGGGUIMonoBattleSettlementZB.objName; } }
	protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
	protected override void _onShowWnd()
	{
        if (_m_wShare != null)
        {
            _m_wShare.showWnd();
        }
    }
	protected override void _onHideWnd()
	{
		
	}
	protected override void _onReset()
	{
        if (null != _m_wShare) { _m_wShare.resetWnd(); }
    }
	protected override void _onDiscard()
	{
        if (_m_wShare != null)
        {
            _m_wShare.discard();
        }
        _m_wShare = null;
        // Discard also drops the badge view and any pending step, so a later GoToNextStep only
        // hides the window.
        if (null != _m_iPlayerHonorInfo) { _m_iPlayerHonorInfo.discard(); }
        _m_iPlayerHonorInfo = null;
        _m_aNextStepAction = null;
    }

	protected override void _onWndInitDone()
	{
        if (null == wnd) { return; }
        ALUGUICommon.combineBtnClick(wnd.btnContinue, this._onClickContinue);
        if (null != wnd.share)
        {
            _m_wShare = new WCGGGUIWndCommonShare(wnd.share);
        }
    }

    private WCGBattleResultInfo _m_resultInfo = null;
    private WCGGGUIWndCommonShare _m_wShare = null;
    private WCGGPlayerHonorInfo _m_iPlayerHonorInfo = null;
    private System.Action _m_aNextStepAction = null;

    /// <summary>
    /// A new badge view is created and loaded on every call, and the previous one is discarded
    /// first. `_nextStepAction` replaces any earlier pending step.
    /// </summary>
    public void showPlayerHonorInfo(EWCGBattleSettlementHonor _playerHonorType, int _honorTime, System.Action _nextStepAction)
    {
        if(null == wnd) { return; }
        if (null != _m_iPlayerHonorInfo) { _m_iPlayerHonorInfo.discard(); }
        _m_iPlayerHonorInfo = new WCGGPlayerHonorInfo(wnd.getPathInfoForZBType(_playerHonorType), wnd.zbShowInfoParentRoot);
        _m_iPlayerHonorInfo.load(
            delegate() {
                // Runs when loading ends; setHonorNum returns at once if the badge view failed to
                // load, so nothing is shown then.
                _m_iPlayerHonorInfo.setHonorNum(_honorTime);
            });
        _m_aNextStepAction = _nextStepAction;
    }
    /// <summary>
    /// 设置分享信息
    /// </summary>
    /// <param name="_localImagePath"></param>
    /// <param name="_title"></param>
    /// <param name="_content"></param>
    /// <param name="_shareUrl"></param>
    public void setShareMsg(string _localImagePath, string _title = "", string _content = "", string _shareUrl = "")
    {
        if (_m_wShare != null)
        {
            // Does nothing when the prefab had no share panel; the image path is passed fourth to
            // the wrapper.
            _m_wShare.setShareMsg(_title, _content, _shareUrl, _localImagePath, null);
        }
    }

    private void _onClickContinue(GameObject _go)
    {
        GoToNextStep();
    }

    public void GoToNextStep()
    {
        // Hiding first lets the step open another window on top; the step is kept, so a second
        // call runs it again.
        hideWnd();
        if (null != _m_aNextStepAction)
        {
            _m_aNextStepAction();
        }
    }

    #endregion // ---_ATWCGGUIBasicWnd<WCGGGUIMonoBattleSettlementZB>
}
