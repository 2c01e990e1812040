/// <summary>
/// 按钮事件管理: answers the buttons that prefabs carry on their own (WCGGUIMonoMainBtn, which
/// opens a main view, and WCGGUIMonoCustomBtn, which opens a custom window) by queueing the node
/// that opens it.
/// </summary>
public class WCGGGUIButtonEventMgr
{
    private bool _m_bInited;

    public void Init()
    {
        if (_m_bInited)
        {
            return;
        }
        WCGSingleton<WCGMainBtnMgr>.instance.SetBtnClickedEvent((System.Action<EWCGUIViewType, bool>)_onMainBtnClicked);
        WCGSingleton<WCGMainBtnMgr>.instance.SetBtnClickedEvent((System.Action<bool, bool, bool, string>)_onMainCustomBtnClicked);
        WCGSingleton<WCGCustomBtnMgr>.instance.SetBtnClickedEvent(_onCustomBtnClicked);
        _m_bInited = true;
    }

    /// <summary>
    /// Opens the view, unless the check is asked for and the view cannot be entered yet, or it is
    /// the view already shown.
    /// </summary>
    private void _onMainBtnClicked(EWCGUIViewType _viewType, bool _isNeedJudgeViewEnterEnable)
    {
        if (_isNeedJudgeViewEnterEnable && !WCGGStageMain.instance.judgeViewEnterEnable(_viewType))
        {
            return;
        }
        if (_viewType == _AWCGBasicUIScene.curWCGUIViewType)
        {
            return;
        }
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(_viewType));
    }

    /// <summary>
    /// _assetPathAndObjName is the window's asset path and object name joined by "|".
    /// </summary>
    private void _onMainCustomBtnClicked(bool _isCanRollBackQuit, bool _needAutoRemove, bool _isDoLastNodeEnter, string _assetPathAndObjName)
    {
        if (string.IsNullOrEmpty(_assetPathAndObjName))
        {
            return;
        }
        int splitIdx = _assetPathAndObjName.LastIndexOf('|');
        string assetPath = splitIdx < 0 ? _assetPathAndObjName : _assetPathAndObjName.Substring(0, splitIdx);
        string objName = splitIdx < 0 ? string.Empty : _assetPathAndObjName.Substring(splitIdx + 1);

        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIQueueCustomNode(_isCanRollBackQuit, _needAutoRemove, _isDoLastNodeEnter, assetPath, objName));
    }

    private void _onCustomBtnClicked(WCGGUIMonoCustomBtnData _data)
    {
        if (null == _data)
        {
            return;
        }
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIQueueCustomNode(!_data.CanNotRollBackQuit, _data.NeedAutoRemove, _data.IsDoLastNodeEnter, _data.customWndAssetPath, _data.customWndObjName));
    }
}
