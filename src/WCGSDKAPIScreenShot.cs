/*
 * Captures the current screen into a texture, optionally stamps logo images onto it, and saves it
 * as a JPEG at a fixed path. Logos load asynchronously, and a step counter counts each logo as
 * done whether it merged, was null or failed to load. Resource release and saving are registered
 * to run when that count completes. An operation serial number lets callbacks from an earlier
 * capture be ignored once a newer one starts. WCGScreenShotCoroutine defers an action to the end
 * of the frame so the capture sees the finished frame.
 */
using GarvaFen;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// WCG SDK接口封装 截屏管理器
/// </summary>
public class WCGSDKAPIScreenShot : WCGSingleton<WCGSDKAPIScreenShot> {
    // 截屏后生成图片的名字 固定名字
    private string _m_sScreenShotImageName = "ScreenShot.jpg";
    public string screenShotImageName {
        get {
            return _m_sScreenShotImageName;
        }
    }
    // 截屏后生成的图片的完整路径
    private string _m_sScreenShotPath = null;
    public string screenShotPath {
        get {
            return _m_sScreenShotPath;
        }
    }

    // 截屏回调
    private Action<bool> _m_dCallback = null;
    // 截屏图片内容
    private Texture2D _m_tScreenTex = null;
    // 水印数据
    private List<WCGScreenShotLogo> _m_lLogoData = null;
    // 截屏指令ID
    private int _m_iOpSerialize = 0;

    // 图片下载计数器
    private ALStepCounter _m_scDownloadStepCounter = new ALStepCounter();
    // 下载截图logo游戏资源容器
    private ALResObjSingleContainer _m_scSingleResContainer = new ALResObjSingleContainer();

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGSDKAPIScreenShot() {
        _m_sScreenShotImageName = "ScreenShot.jpg";
        // The file sits at a fixed name under Application.persistentDataPath, so each capture
        // overwrites the previous one.
        _m_sScreenShotPath = Application.persistentDataPath + "/" + _m_sScreenShotImageName;
    }

    /// <summary>
    /// 执行截屏 截屏后直接本地保存
    /// </summary>
    /// <param name="_logoDataList"> 需要叠加的Logo数据列表 </param>
    /// <param name="_callback"> 截屏结果回调 bool 是否成功 </param>
    public void screenShot(List<WCGScreenShotLogo> _logoDataList, Action<bool> _callback) {
        // The callback, logo list and texture are stored per capture in fields; a new capture
        // replaces them even if the previous one is still waiting for logos.
        _m_dCallback = _callback;
        _m_lLogoData = _logoDataList;
        _m_iOpSerialize++;

        // ReadPixels copies from the active render target into the new texture; the sharing code
        // runs this inside WCGScreenShotCoroutine so that the read happens at the end of the
        // frame.
        _m_tScreenTex = new Texture2D(Screen.width, Screen.height,TextureFormat.RGB24,false);
        _m_tScreenTex.ReadPixels(new Rect(Screen.width * 0.0f,Screen.height * 0.0f,Screen.width * 1f,Screen.height * 1f),0,0,false);
        _m_tScreenTex.Apply();

        // Logos are stamped only when the GF_SHARE_PRINT function is enabled and the list is
        // non-empty; otherwise the texture is saved at once.
        if (WCGSingleton<WCGPHPGameFunctionConfigMgr>.instance.isEnable(EWCGPHPGameFunctionId.GF_SHARE_PRINT) 
            && null != _logoDataList && _logoDataList.Count > 0) {
         
            // 需要叠加水印 加载水印图片
            _m_scDownloadStepCounter.resetAll();
            _m_scDownloadStepCounter.chgTotalStepCount(_logoDataList.Count);
            
            _m_scDownloadStepCounter.regAllDoneDelegate(_m_scSingleResContainer.discard);
            _m_scDownloadStepCounter.regAllDoneDelegate(_saveTex);

            // Captured copy of the serial for this capture; a logo that arrives after another
            // screenShot call compares unequal and is dropped.
            int opSerialize = _m_iOpSerialize;

            for (int i = 0; i < _logoDataList.Count; i++) {
                WCGScreenShotLogo temp = _m_lLogoData[i];
                // A null entry still counts as a finished step, so the total can be reached.
                if (null == temp) {
                    _m_scDownloadStepCounter.addDoneStepCount();
                    continue;
                }
                WCGGTextureResCore.instance.loadObj(_logoDataList[i].mainId, _logoDataList[i].subId,(_ATALObjResObj<Texture> resObj )=>{
                    _onLogoDownloaded(opSerialize, temp, resObj);
                });
            }
        }
        else {
            // 不需要叠加水印 直接保存
            _saveTex();
        }
    }

    /// <summary>
    /// logo加载完成
    /// </summary>
    private void _onLogoDownloaded(int _opSerialize, WCGScreenShotLogo _data, _ATALObjResObj<Texture> _textureResObj) {
        // Stale callback: a newer capture has started, so this one must not touch the current
        // texture or counter.
        if (_opSerialize != _m_iOpSerialize) {
            return;
        }

        if (null == _textureResObj) {
            _m_scDownloadStepCounter.addDoneStepCount();
            return;
        }

        // The created texture is held by the shared container, which the counter's done handler
        // discards.
        Texture2D _texture = _textureResObj.createObj(_m_scSingleResContainer) as Texture2D;
        if (null == _texture) {
            _m_scDownloadStepCounter.addDoneStepCount();
            return;
        }

        _mergeLogo(_data, _texture);
        _m_scDownloadStepCounter.addDoneStepCount();
    }
    

    /// <summary>
    /// 合并水印
    /// </summary>
    /// <param name="_logoData"> logo 数据 </param>
    private void _mergeLogo(WCGScreenShotLogo _logoData, Texture2D _tex) {
        // Places the logo by corner offsets in texture coordinates, whose origin is the
        // bottom-left corner. It then copies the logo pixel by pixel, overwriting the screen
        // pixels rather than blending them.
        int _destinationTexX = 0;
        int _destinationTexY = 0;
        int _targetTexX = 0;
        int _targetTexY = 0;
        Color _pixelColor = Color.black;

        if (null == _logoData) {
            return;
        }

        // A nonzero enableFunctionIdx requires that function to be on, and a nonzero
        // enableDisableFunctionIdx requires that function to be off; a zero index sets no
        // condition.
        if (0 != _logoData.enableFunctionIdx ) {
            if (!WCGSingleton<WCGPHPGameFunctionConfigMgr>.instance.isEnable(_logoData.enableFunctionIdx)) {
                return;
            }
        }

        if (0 != _logoData.enableDisableFunctionIdx) {
            if (WCGSingleton<WCGPHPGameFunctionConfigMgr>.instance.isEnable(_logoData.enableDisableFunctionIdx)) {
                return;
            }
        }

        switch (_logoData.logoLayout) {
            case LogoLayout.LEFT_BOTTOM:
                _destinationTexX = _logoData.deltaX;
                _destinationTexY = _logoData.deltaY;
                break;
            case LogoLayout.LEFT_TOP:
                _destinationTexX = _logoData.deltaX;
                _destinationTexY = _m_tScreenTex.height - _logoData.deltaY - _tex.height;
                break;
            case LogoLayout.RIGHT_BOTTOM:
                _destinationTexX = _m_tScreenTex.width - _logoData.deltaX - _tex.width;
                _destinationTexY = _logoData.deltaY;
                break;
            // Example: on a 1920x1080 screen, a 200x100 logo with deltaX 20 and deltaY 10 gives x
            // = 1920-20-200 = 1700 and y = 1080-10-100 = 970, so the logo's top-right corner sits
            // 20 px from the right edge and 10 px from the top.
            case LogoLayout.RIGHT_TOP:
                _destinationTexX = _m_tScreenTex.width - _logoData.deltaX - _tex.width;
                _destinationTexY = _m_tScreenTex.height - _logoData.deltaY - _tex.height;
                break;
        }

        for (int x = 0; x < _tex.width; x++) {
            for (int y = 0; y < _tex.height; y++) {
                _pixelColor = _tex.GetPixel(x, y);
                _targetTexX = _destinationTexX + x;
                _targetTexY = _destinationTexY + y;
                _m_tScreenTex.SetPixel(_targetTexX, _targetTexY, _pixelColor);
            }
        }
    }

    /// <summary>
    /// 清理操作
    /// </summary>
    private void _discard() {
        if (null != _m_tScreenTex) {
            UnityEngine.Object.Destroy(_m_tScreenTex);
        }
        _m_tScreenTex = null;
        _m_dCallback = null;
    }

    /// <summary>
    /// 保存截屏贴图
    /// </summary>
    private void _saveTex() {
        // A null texture means nothing was captured or it was already discarded, so the callback
        // receives false.
        if (null == _m_tScreenTex) {
            if (null != _m_dCallback) {
                _m_dCallback(false);
            }
        }
        else {
            // Encoded at JPEG quality 50 before writing.
            byte[] byteArray = _m_tScreenTex.EncodeToJPG(50);
            File.WriteAllBytes(_m_sScreenShotPath, byteArray);

            if (null != _m_dCallback) {
                _m_dCallback(true);
            }
        }
        // Runs on both outcomes, destroying the texture and dropping the callback, so the callback
        // fires at most once per capture.
        _discard();
    }

    /// <summary>
    /// 通过加载的资源找到可以合并的水印数据
    /// </summary>
    private WCGScreenShotLogo _getLogoData(WCGGTextureResObj _resObj) {
        if (null == _resObj || null == _m_lLogoData) {
            return null;
        }
        // Returns the first logo entry whose mainId and subId both match the resource, or null
        // when none does.
        for (int i = 0; i < _m_lLogoData.Count; i++) {
            if (_m_lLogoData[i].mainId == _resObj.mainId
                && _m_lLogoData[i].subId == _resObj.subId) 
            {
                return _m_lLogoData[i];
            }
        }
        return null;
    }
}

/// <summary>
/// 截屏协程 主要用于等待一帧 以便UI能够被绘制出来
/// </summary>
public class WCGScreenShotCoroutine : _IALCoroutineDealer {
    private System.Action m_aAction;
    public WCGScreenShotCoroutine(System.Action _ac) {
        m_aAction = _ac;
    }
    /// <summary>
    /// WaitForEndOfFrame resumes after the cameras and UI have rendered, so the action sees the
    /// completed frame.
    /// </summary>
    public System.Collections.IEnumerator dealCoroutine() {
        yield return new WaitForEndOfFrame();
        if (null != m_aAction) {
            m_aAction();
        }
    }
}
