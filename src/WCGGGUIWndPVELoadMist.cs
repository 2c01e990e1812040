/*
 * A singleton loading overlay on the ADDITION layer. It shows rotating loading tips, a progress
 * bar, an auto-loaded logo, and optionally a prefab instantiated under the window. _onShowWnd
 * starts a looping tip task. It passes the task a stop predicate, the serial captured at creation,
 * a getter for the live serial, and _showLoadingTip as a callback. _m_lOpSerialize is incremented
 * on every tip start, reset and discard. loadPrefabObj replaces any earlier prefab holder and
 * shows the new prefab's window once loading finishes. WCGGPVELoadPrefabInfo loads the bundle,
 * instantiates the named object, wraps its component, and parents it hidden under the given
 * transform. It marks the load done on every path.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIWndPVELoadMist : _AWCGGGUIBasicWnd<WCGGGUIMonoPVELoadMist>
{
    private static WCGGGUIWndPVELoadMist _g_instance = new WCGGGUIWndPVELoadMist();

    /// <summary>
    /// Operation counter, incremented by _showLoadingTip, _onReset and _onDiscard.
    /// </summary>
    private long _m_lOpSerialize = 0;
    private WCGGGUIWndLoadingTip _m_wLoadingTipWnd = null;

    private WCGGPVELoadPrefabInfo _m_liCurPrefabInfo;

    private WCGAGUIWndAutoLoadTexture _m_atAutoLogo;

    protected WCGGGUIWndPVELoadMist()
        : base(EALUIWndLayer.ADDITION)
    {
    }

    public static WCGGGUIWndPVELoadMist instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndPVELoadMist();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoPVELoadMist.assetPath; }
    }
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoPVELoadMist.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        _showLoadingTip();
    }

    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
        if (null != this._m_wLoadingTipWnd)
        {
            this._m_wLoadingTipWnd.resetWnd();
        }

        // Moves the counter past the value captured by any tip task already running.
        this._m_lOpSerialize++;
    }

    protected override void _onDiscard()
    {
        if (null != this._m_wLoadingTipWnd)
        {
            this._m_wLoadingTipWnd.discard();
        }
        this._m_wLoadingTipWnd = null;

        if (null != this._m_liCurPrefabInfo)
        {
            this._m_liCurPrefabInfo.discard();
        }
        this._m_liCurPrefabInfo = null;

        if (null != this._m_atAutoLogo)
        {
            this._m_atAutoLogo.discard();
        }
        this._m_atAutoLogo = null;

        this._m_lOpSerialize++;
    }

    protected override void _onWndInitDone()
    {
        if (null == this.wnd)
        {
            return;
        }

        if (null != this.wnd.monoLoadingTip)
        {
            this._m_wLoadingTipWnd = new WCGGGUIWndLoadingTip(wnd.monoLoadingTip);
        }

        //进度条复位
        if (null != this.wnd.processSlider)
        {
            // Sets the progress bar back to 0 when the UI is created.
            ALUGUICommon.setSliderTransScale(this.wnd.processSlider, 0);
        }

        if (null != this.wnd.autoLoadLogo)
        {
            this._m_atAutoLogo = new WCGAGUIWndAutoLoadTexture(this.wnd.autoLoadLogo);
        }
    }

    private void _showLoadingTip()
    {
        // Incremented before it is captured, so the new task's stored serial equals the current
        // value. The getter lambda reads the field live.
        this._m_lOpSerialize++;

        // The stop predicate is true once wnd is gone or the window is hidden. Calling
        // _showLoadingTip again increments the serial once more.
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskLoopShowLoadingTip(
            () => { return (null == wnd || isShow == false); },
            _m_lOpSerialize, 
            _m_wLoadingTipWnd,
            ()=> { return _m_lOpSerialize;}
            ,_showLoadingTip));

    }

    public void loadPrefabObj(WCGCommonAssetPathInfo _assetPath)
    {
        // Only one prefab holder is kept; the previous one is discarded before the new one is
        // created.
        if (null != _m_liCurPrefabInfo)
        {
            _m_liCurPrefabInfo.discard();
        }

        // Reads this.wnd.transform directly, so the window must already be created.
        _m_liCurPrefabInfo = new WCGGPVELoadPrefabInfo(_assetPath, this.wnd.transform);
        _m_liCurPrefabInfo.load(() => {
            // If loading failed, wnd stays null and nothing is shown.
            if (_m_liCurPrefabInfo.wnd == null)
            {
                return;
            }

            _m_liCurPrefabInfo.wnd.showWnd();
        });
    }

    public void setPreLoadProcess(float _process)
    {
        if (null != wnd)
        {
            // Clamps the value to 0..1; for example, 1.3 becomes 1 and -0.2 becomes 0.
            ALUGUICommon.setSliderTransScale(wnd.processSlider, Mathf.Clamp01(_process));
        }
    }
}

/// <summary>
/// Loads one prefab from an asset path and wraps it as a hidden WCGGGUIWndCommonPrefabShow under a
/// parent transform.
/// </summary>
public class WCGGPVELoadPrefabInfo : _AALBasicLoadObj
{
    private WCGCommonAssetPathInfo _m_AssetInfo;

    private Transform _m_parent;

    private WCGGGUIWndCommonPrefabShow _m_wnd;

    public WCGGPVELoadPrefabInfo(WCGCommonAssetPathInfo _info, Transform _parent)
    {
        _m_AssetInfo = _info;
        _m_parent = _parent;
        _m_wnd = null;
    }

    public WCGCommonAssetPathInfo noticeInfo
    {
        get { return _m_AssetInfo; }
    }

    public WCGGGUIWndCommonPrefabShow wnd
    {
        get { return _m_wnd; }
    }

    protected override void _loadOp()
    {
        // The result arrives through _loadUIDelegate.
        WCGGameResCore.instance.loadAsset(this._m_AssetInfo.assetPath, this._loadUIDelegate, null);
    }

    protected void _loadUIDelegate(bool _isSuc, ALAssetBundleObj _assetObj)
    {
        if (!_isSuc)
        {
            Debug.LogError("Load GUI Assset: " + _m_AssetInfo.assetPath + " res file load fail!");
            // Every failure path still calls _setLoadDone, so the load finishes and the completion
            // callback sees wnd as null.
            this._setLoadDone();
            return;
        }
        GameObject wndGoObj = _assetObj.load(_m_AssetInfo.wndObjName) as GameObject;
        if (null == wndGoObj)
        {
            Debug.LogError("load res: " + _m_AssetInfo.wndObjName + " error!");
            this._setLoadDone();
            return;
        }

        GameObject uiObj = GameObject.Instantiate(wndGoObj) as GameObject;
        if (null == uiObj)
        {
            this._setLoadDone();
            return;
        }

        WCGGGUIMonoCommonPrefabShow monoShow = uiObj.GetComponent<WCGGGUIMonoCommonPrefabShow>();
        if (null == monoShow)
        {
            this._setLoadDone();
            return;
        }

        this._m_wnd = new WCGGGUIWndCommonPrefabShow(monoShow);
        // Parents the object and resets its local position and scale, so it sits at the parent's
        // origin at unit scale.
        this._m_wnd.go.transform.SetParent(this._m_parent);
        this._m_wnd.go.transform.localPosition = Vector3.zero;
        this._m_wnd.go.transform.localScale = Vector3.one;
        // Stays hidden here; the callback in loadPrefabObj shows it.
        this._m_wnd.hideWnd();

        this._setLoadDone();
    }

    protected override void _discard()
    {
        if (_m_wnd != null)
        {
            _m_wnd.discard();
        }
        _m_wnd = null;
    }
}
