/*
 * Drives the loading background window on the TOP UI layer. It holds a singleton, a logo texture
 * wrapper that is built when the window mono finishes init and released on discard, and public
 * setters for the progress bar and its texts. Each setter returns quietly when the window mono is
 * not loaded. A value passed then is dropped, not kept for later.
 */
using GarvaFen;
using System.Xml.XPath;
using UnityEngine;
using UnityEngine.UI;
public class WCGPGUIWndLoadingBk : _AWCGPGUIBasicWnd<WCGPGUIMonoLoadingBk>
{
    #region 单例相关
    /// <summary>
    /// The instance is created eagerly at class init; the null check in the getter matters only if
    /// the field is cleared after that.
    /// </summary>
    private static WCGPGUIWndLoadingBk _g_instance = new WCGPGUIWndLoadingBk();
    public static WCGPGUIWndLoadingBk instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGPGUIWndLoadingBk();
            }
            return _g_instance;
        }
    }
    #endregion

    //=================================================
    protected WCGPGUIWndLoadingBk() :
        base(EALUIWndLayer.TOP)
    {
    }

    //自动加载的logo
    private WCGAGUIWndAutoLoadTexture _m_atAutoLogo;
    

    //=================================================
	
    protected override string _monoAssetPath
    {
        get { return WCGPGUIMonoLoadingBk.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGPGUIMonoLoadingBk.objName; }
    }
    
	protected override ALResourceCore _resourceCore
	{
		get { return WCGPlatResCore.instance; }
	}
    
    protected override void _onShowWnd()
    {
            
    }

    protected override void _onHideWnd()
    {
            
    }

    protected override void _onReset()
    {   
    }
    
    


    //释放回调
    protected override void _onDiscard()
    {
        // Discard releases the logo wrapper and nulls it, so no discarded wrapper stays
        // referenced.
        if (_m_atAutoLogo != null)
        {
            _m_atAutoLogo.discard();
        }
        _m_atAutoLogo = null;
    }

    //界面初始化完成的回调
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // The logo wrapper exists only when the mono has an autoLoadLogo object; _onDiscard copes
        // with it being null.
        if (null != wnd.autoLoadLogo)
        {
            _m_atAutoLogo = new WCGAGUIWndAutoLoadTexture(wnd.autoLoadLogo);
        }
    }


    #region 公共逻辑
    /// <summary>
    /// 更新下进度条
    /// </summary>
    /// <param name="_process"></param>
    public void setProcess(float _process)
    {
        if (null == wnd)
        {
            return;
        }
        // _process goes straight through with no clamping here, so any range rule belongs to
        // setSliderTransScale.
        ALUGUICommon.setSliderTransScale(wnd.sldProgress,_process);
    }
    /// <summary>
    /// 更新下进度条
    /// </summary>
    /// <param name="_process"></param>
    public void setProcess(float _process, string _txt)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setSliderTransScale(wnd.sldProgress, _process);
        // Unlike the one-argument overload, this also replaces the progress label text.
        ALUGUICommon.setLabelTxt(wnd.txtProgress, _txt);
    }

    /// <summary>
    /// 设置提示信息
    /// </summary>
    /// <param name="_txt"></param>
    public void setLoadingTxt(string _txt)
    {
        if (null == wnd)
        {
            return;
        }
        // Sets the hint line, which is separate from the progress label set by setProcess.
        ALUGUICommon.setLabelTxt(wnd.txtLoadingTxt, _txt);
    }

    #endregion

}
