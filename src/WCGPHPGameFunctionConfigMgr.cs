/*
 * Fetches a list of per-feature on/off switches from the PHP server and answers whether a given
 * feature is enabled. reqDownloadPHPGameFunctionConfig can only run after WCGPHPConfigMgr has
 * finished its own download, because the URL and the post parameters both come from that manager's
 * login config. It posts synchronously, reads the body as UTF-8 and passes it to
 * onDownloadPHPGameFunctionConfigSuc. That method parses the JSON into the shared list, sets the
 * success flag and fires the stored callback; if parsing fails, it shows a one-button message
 * whose confirm quits the app. isEnable looks an id up in the list and treats an unknown id as
 * enabled.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using UnityEngine;

/// 功能管理 单例
public class WCGPHPGameFunctionConfigMgr : WCGSingleton<WCGPHPGameFunctionConfigMgr>
{
    /// <summary>
    /// Set by each request and invoked only after a successful parse, so a new request replaces any
    /// earlier callback.
    /// </summary>
    private Action _m_dDownloadSuc;
    private bool _m_bIsDownloadSuc;

    /// <summary>
    /// Cleared and refilled on each parse and read by both isEnable overloads.
    /// </summary>
    private List<GameFunctionObj> _m_lGameFunctionList;

    public WCGPHPGameFunctionConfigMgr()
    {
        _m_bIsDownloadSuc = false;
        _m_lGameFunctionList = new List<GameFunctionObj>();
    }

    public bool isDownloadSuc { get { return _m_bIsDownloadSuc; } }

    // 要请求的功能开关配置地址
    private const string REQADDRESS = "/Source/index/type/103";

    /// <summary>
    /// 获取功能开关配置下载地址
    /// </summary>
    /// <returns>功能开关配置下载地址，null代表PHP游戏配置DLC未下载成功，无法下载该配置</returns>
    private string _getDownloadUrl()
    {
        if (WCGSingleton<WCGPHPConfigMgr>.instance.isDownloadSuc)
        {
            // Appends REQADDRESS to the userSignUrl base from the PHP login config.
            return string.Format("{0}{1}", WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.userSignUrl, REQADDRESS);

        }
        else
        { 
            return null;
        }
    }

    /// <summary>
    /// Expects a JSON array of objects; for example [{"id":"5","st":"0"}] yields one entry with id
    /// 5 disabled. Returns false for null or empty input, a null root, or any exception, such as a
    /// non-numeric id.
    /// </summary>
    private bool analysisgData(string _phpRetStr)
    {
        if (string.IsNullOrEmpty(_phpRetStr))
        { return false;  }

        try
        {
            JsonData lJD_Main = JsonMapper.ToObject(_phpRetStr);

            if (null == lJD_Main)
            {  return false;  }

            JsonData lJD = null;
            GameFunctionObj lFuncObj = null;

            int each_id = 0;
            bool each_st = true;

            // The list is emptied only after the root has parsed, so an exception later in the
            // loop leaves it partly refilled.
            _m_lGameFunctionList.Clear();
            for (int i = 0; i < lJD_Main.Count; i++)
            {
                lJD = lJD_Main[i];
                if (lJD == null) { continue; }

                // An entry without an id is dropped entirely rather than given a default id.
                if (lJD.Keys.Contains("id") && lJD["id"] != null)
                {
                    each_id = int.Parse(lJD["id"].ToString());
                }
                else { continue; }

                if (lJD.Keys.Contains("st") && lJD["st"] != null)
                {
                    // Only a value of 1 means enabled; for example "2" or "0" gives false.
                    each_st = int.Parse(lJD["st"].ToString()) == 1 ? true : false;
                }
                else
                {
                    // A missing st means the feature is enabled.
                    each_st = true;
                }

                lFuncObj = new GameFunctionObj(each_id, each_st);
                _m_lGameFunctionList.Add(lFuncObj);

            }
                         
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError("解析PHP游戏功能开关配置数据异常，php return str:" + _phpRetStr +" - "+ e.Message);
            return false;
        }
    }

    /// <summary>
    /// 下载配置
    /// </summary>
    /// <param name="_onDownSucCallBack">配置下载成功后的回调</param>
    public void reqDownloadPHPGameFunctionConfig(Action _onDownSucCallBack)
    {

        // The flag is reset and the callback stored before the prerequisite check, so an early
        // return leaves isDownloadSuc false and the callback is never called.
        _m_bIsDownloadSuc = false;
        _m_dDownloadSuc = _onDownSucCallBack;

        if (!WCGSingleton<WCGPHPConfigMgr>.instance.isDownloadSuc)
        { Debug.LogError("wcgPHPConfigMgr 没有下载成功，无法下载该配置"); return; }

        // Any device OS other than the three listed keeps the "android" default.
        string lSystemTye = "android";
        if (WCGSingleton<WCGSDKDataMgr>.instance.deviceOSTye == EWCGDeviceOSType.Android)
        {
            lSystemTye = "android";
        }
        else if (WCGSingleton<WCGSDKDataMgr>.instance.deviceOSTye == EWCGDeviceOSType.IOS)
        {
            lSystemTye = "ios";
        }
        else if (EWCGDeviceOSType.PC == WCGSingleton<WCGSDKDataMgr>.instance.deviceOSTye)
        {
            lSystemTye = "standalone";
        }
        IDictionary<string, string> lParmData = new Dictionary<string, string>();
        lParmData.Add("gameid", WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.gameId);
        lParmData.Add("platform", WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.platformId.ToString());
        lParmData.Add("channel", WCGSingleton<WCGPHPConfigMgr>.instance.phpUrlForLoginConfig.channel);
        lParmData.Add("systemType", lSystemTye);

        // A blocking request: the calling thread waits here until the server responds.
        HttpWebResponse reponse = WCGSingleton<WCGPHPAccessToolByHttpPost>.instance.CreatePostHttpResponse(
                _getDownloadUrl(), lParmData);

        Stream webSt = reponse.GetResponseStream();
        StreamReader stRead = new StreamReader(webSt, Encoding.UTF8);
        string retString = stRead.ReadToEnd();
        // Parsing, and therefore the success callback, runs before the streams are closed.
        onDownloadPHPGameFunctionConfigSuc(retString);
        stRead.Close();
        webSt.Close();
    }

    /// <summary>
    /// 下载配置成功
    /// </summary>
    public void onDownloadPHPGameFunctionConfigSuc(string _phpRetStr)
    {
        if (this.analysisgData(_phpRetStr))
        {
            _m_bIsDownloadSuc = true;

            if (null != _m_dDownloadSuc) { _m_dDownloadSuc(); }
        }
        else
        {
            Debug.LogError("下载PHP游戏功能开关配置失败,解析失败 ");
            // A failed parse is treated as the server being closed; the only button quits the
            // application.
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage(
                "#*sever_still_close"), WCGSingleton<WCGTextTranslate>.instance.getLanguage(
                "#*comfirm"), () => { UnityEngine.Application.Quit(); });
        }
    }
    
    // 该功能功能是否开启
    public bool isEnable(EWCGPHPGameFunctionId _gfId)
    {
        if (null == _m_lGameFunctionList)
        { return true; }

        // Find returns the first match, so with duplicate ids the earliest entry decides.
        GameFunctionObj lFunc = _m_lGameFunctionList.Find((item) => { return item.gameFunctionId == (int)_gfId; });

        if (null == lFunc)
        { return true; }
        else {  return lFunc.isEnable;  }
    }

    // 该功能功能是否开启
    public bool isEnable(int _gfId)
    {
        if (null == _m_lGameFunctionList)
        { return true; }

        // Does the same lookup as the enum overload, using a raw int id.
        GameFunctionObj lFunc = _m_lGameFunctionList.Find((item) => { return item.gameFunctionId == _gfId; });

        if (null == lFunc)
        { return true; }
        else { return lFunc.isEnable; }
    }
}
