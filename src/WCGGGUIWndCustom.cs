using GarvaFen;
using UnityEngine;

/// <summary>
/// 自定义界面: a window whose prefab (with a WCGGGUIMonoCustom on its root) is named by data, not
/// by code: asset path and object name come from the button or node that opens it. Its back
/// button steps the UI queue back.
/// </summary>
public class WCGGGUIWndCustom : _AWCGGGUIBasicWnd<WCGGGUIMonoCustom>
{
    private string _m_sAssetPath;
    private string _m_sObjName;

    public WCGGGUIWndCustom(string _assetPath, string _objName, EALUIWndLayer _layer) : base(_layer)
    {
        _m_sAssetPath = _assetPath;
        _m_sObjName = _objName;
    }

    protected override string _monoAssetPath { get { return _m_sAssetPath; } }
    protected override string _monoObjName { get { return _m_sObjName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    public string assetPath { get { return _m_sAssetPath; } }
    public string objName { get { return _m_sObjName; } }

    /// <summary>
    /// Set on the prefab: the window is discarded, not only hidden, when its node quits.
    /// </summary>
    public bool needDeleteWhenQuitNode { get { return null != wnd && wnd.needDeleteWhenQuitNode; } }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onDiscard() { }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.combineBtnClick(wnd.backBtn, _onClickBackBtn);
    }

    private void _onClickBackBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
