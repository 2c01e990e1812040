using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 自定义界面管理: the custom windows (WCGGGUIWndCustom), one per asset path and object name,
/// loaded the first time one is shown and kept until discarded (on hide, when the prefab asks for
/// it, or all at once on leaving the game).
/// </summary>
public class WCGGGUICustomWndMgr
{
    private static WCGGGUICustomWndMgr _g_instance = new WCGGGUICustomWndMgr();
    public static WCGGGUICustomWndMgr instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUICustomWndMgr();
            }
            return _g_instance;
        }
    }

    private Dictionary<string, WCGGGUIWndCustom> _m_dWndMap = new Dictionary<string, WCGGGUIWndCustom>();

    public WCGGGUIWndCustom showWnd(string _assetPath, string _objName)
    {
        return showWnd(_assetPath, _objName, EALUIWndLayer.NORMAL);
    }

    /// <summary>
    /// The window of the path and name, loaded and shown (once loaded) on the layer given the
    /// first time.
    /// </summary>
    public WCGGGUIWndCustom showWnd(string _assetPath, string _objName, EALUIWndLayer _layer)
    {
        string key = _assetPath + "|" + _objName;
        WCGGGUIWndCustom customWnd = null;
        if (!_m_dWndMap.TryGetValue(key, out customWnd))
        {
            customWnd = new WCGGGUIWndCustom(_assetPath, _objName, _layer);
            _m_dWndMap.Add(key, customWnd);
        }

        WCGGGUIWndCustom loadWnd = customWnd;
        customWnd.load(() => { loadWnd.showWnd(); });
        return customWnd;
    }

    /// <summary>
    /// Hides the window; one whose prefab asks for it is discarded and forgotten.
    /// </summary>
    public void hideWnd(WCGGGUIWndCustom _wnd)
    {
        if (null == _wnd)
        {
            return;
        }

        if (!_wnd.needDeleteWhenQuitNode)
        {
            _wnd.hideWnd();
            return;
        }

        _m_dWndMap.Remove(_wnd.assetPath + "|" + _wnd.objName);
        _wnd.discard();
    }

    public void discardAll()
    {
        foreach (WCGGGUIWndCustom customWnd in _m_dWndMap.Values)
        {
            customWnd.discard();
        }
        _m_dWndMap.Clear();
    }
}
