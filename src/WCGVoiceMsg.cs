/*
 * Carries a voice chat message's request id, download url, duration, file size, transcript and
 * local file name. setData fills it from the voice SDK's audio info, filters the transcript, and
 * keeps only the file name from the local path. analyzeVoiceJsonData and genVoiceJsonString
 * convert to and from a JSON object with the keys id, url, durationSec, fileSize and text. The
 * local file name is not in the JSON, so a parsed message has an empty localPath.
 */
using System;
using System.Linq;
using LitJson;
/** 语音信息 */
public class WCGVoiceMsg
{
    /** 请求 id */
    private ulong _m_lId;
    public ulong id { get { return _m_lId; } set { _m_lId = value; } }

    /** 音频文件的远程资源路径 */
    private string _m_sUrl;
    public string url { get { return _m_sUrl; } set { _m_sUrl = value; } }

    /** 语音的长度 秒 */
    private int _m_iDurationSec;
    public int durationSec { get { return _m_iDurationSec; } set { _m_iDurationSec = value; } }

    /** 文件大小 */
    private int _m_iFileSize;
    public int fileSize { get { return _m_iFileSize; } set { _m_iFileSize = value; } }

    /** 语音对应的文本信息 */
    private string _m_sText;
    public string text { get { return _m_sText; } set { _m_sText = value; } }

    /** 本地文件名 */
    private string _m_sLocalFileName;
    /// <summary>
    /// Joins the cache directory with the stored file name; it is empty when no name is stored, as
    /// after JSON parsing.
    /// </summary>
    public string localPath { get { return string.IsNullOrEmpty(_m_sLocalFileName) ? string.Empty : WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.getAudioFileCachePath() + _m_sLocalFileName; } }

    /** constructor */
    public WCGVoiceMsg() { }

    /** 设置数据 */
    public void setData(YouMeIMAudioInfo _audioInfo)
    {
        _m_lId = _audioInfo.ulRequestID;
        _m_sUrl = _audioInfo.strDownloadURL;
        _m_iDurationSec = _audioInfo.iDuration;
        _m_iFileSize = _audioInfo.iFileSize;

        string msg = _audioInfo.strText;
        WCGSingleton<WCGCharacterDetermineMgr>.instance.replaceIllegalCharacter(ref msg);
        _m_sText = msg;
        // Path.GetFileName keeps only the last path segment, so localPath rebuilds the full path
        // from the current cache directory.
        _m_sLocalFileName = System.IO.Path.GetFileName(_audioInfo.strLocalPath);
    }

    /** 解析语音字符串 */
    public static WCGVoiceMsg analyzeVoiceJsonData(string _msg)
    {
        // Null or empty input, JSON that fails to parse, and a null result all log and return
        // null.
        if (string.IsNullOrEmpty(_msg))
        {
            UnityEngine.Debug.Log("解析语音信息结构体字符串错误,string.IsNullOrEmpty(_msg)");
            return null;
        }
        JsonData jsonData;
        try
        {
            jsonData = JsonMapper.ToObject(_msg);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("解析语音信息结构体字符串异常, ex: " + ex.ToString());
            return null;
        }
        if (jsonData == null)
        {
            UnityEngine.Debug.Log("jsonData == null");
            return null;
        }

        WCGVoiceMsg voiceInfo = new WCGVoiceMsg();
        try
        {
            // A missing field only logs and keeps its default; a present value that fails to parse
            // throws, is caught below, and the method returns null.
            if (jsonData.Keys.Contains("id") && jsonData["id"] != null)
            {
                // The writer stores the id as a double, so a floating JSON number is read through
                // double; any other value is parsed from its text.
                voiceInfo.id = jsonData["id"].IsDouble ? (ulong)(double)jsonData["id"] : ulong.Parse(jsonData["id"].ToString());
            }
            else
            {
                UnityEngine.Debug.Log("语音信息结构体字符串有问题, 没有 uId 字段");
            }

            if (jsonData.Keys.Contains("url") && jsonData["url"] != null)
            {
                voiceInfo.url = jsonData["url"].ToString();
            }
            else
            {
                UnityEngine.Debug.Log("语音信息结构体字符串有问题, 没有 url 字段");
            }

            if (jsonData.Keys.Contains("durationSec") && jsonData["durationSec"] != null)
            {
                voiceInfo.durationSec = int.Parse(jsonData["durationSec"].ToString());
            }
            else
            {
                UnityEngine.Debug.Log("语音信息结构体字符串有问题, 没有 durationSec 字段");
            }

            if (jsonData.Keys.Contains("fileSize") && jsonData["fileSize"] != null)
            {
                voiceInfo.fileSize = int.Parse(jsonData["fileSize"].ToString());
            }
            else
            {
                UnityEngine.Debug.Log("语音信息结构体字符串有问题, 没有 fileSize 字段");
            }

            if (jsonData.Keys.Contains("text") && jsonData["text"] != null)
            {
                voiceInfo.text = jsonData["text"].ToString();
            }
            else
            {
                UnityEngine.Debug.Log("语音信息结构体字符串有问题, 没有 text 字段");
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("解析语音信息结构体字符串异常, ex: " + ex.ToString());
            return null;
        }
        return voiceInfo;
    }

    /** 生成该语音的 json 数据 */
    public string genVoiceJsonString()
    {
        // The ulong id is written as a double, which matches the IsDouble branch of the parser.
        JsonData jd = new JsonData()
        {
            ["id"] = (double)_m_lId,
            ["url"] = _m_sUrl, 
            ["durationSec"] = _m_iDurationSec, 
            ["fileSize"] = _m_iFileSize,
            ["text"] = _m_sText
        };
        return JsonMapper.ToJson(jd);
    }
}
