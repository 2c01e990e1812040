/*
 * Holds notices parsed from the JSON message that LANRARIAGameBeforeNoticeMgr provides. NoticeMgr
 * parses the before-game notice lazily, on the first read of beforeNotice, and keeps the result
 * until clear(). NoticeInfo reads the time window, the title and the first noticeList entry into a
 * NoticeContent. NoticeContent turns each non-null entry of its content array into a
 * NoticeSubContent holding a type and a text. hasBeforeNotice reports a notice as showable only
 * when it exists, has content, and the local time is inside its window.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System;
using LitJson;

public class NoticeMgr : WCGSingleton<NoticeMgr>
{
    private NoticeInfo _m_niBeforeNotice;

    private List<NoticeInfo> _m_niAfterNotice;

    /// <summary>
    /// These flags record whether parsing has already run; while they are set, it is not run again
    /// until clear() resets them.
    /// </summary>
    private bool _m_bInitBeforeNotice;
    private bool _m_bInitAfterNotice;

    public NoticeMgr() 
    {
        _m_niBeforeNotice = null;
        _m_niAfterNotice = new List<NoticeInfo>();
        _m_bInitBeforeNotice = false;
        _m_bInitAfterNotice = false;
    }

    /// <summary>
    /// Resets both notices and their flags, so the next read of beforeNotice parses the current
    /// message again.
    /// </summary>
    public void clear()
    {
        if (_m_niAfterNotice != null)
        {
            _m_niAfterNotice.Clear();
        }
        _m_niBeforeNotice = null;
        _m_bInitBeforeNotice = false;
        _m_bInitAfterNotice = false;
    }

    public NoticeInfo beforeNotice
    {
        get 
        {
            if (!_m_bInitBeforeNotice)
            {
                analysisGameBeforeNotice();
            }
            return _m_niBeforeNotice; 
        }
    }

    /// <summary>
    /// The window is half-open: a notice with beginTime 10:00 and endTime 12:00 counts at 10:00 but
    /// not at 12:00. A notice whose JSON had no endTime keeps DateTime.MinValue, so this check
    /// always fails for it.
    /// </summary>
    public bool hasBeforeNotice
    {
        get
        {
            if(beforeNotice == null)
            {
                return false;
            }

            if(beforeNotice.content == null)
            {
                return false;
            }

            if (System.DateTime.Now < beforeNotice.beginTime || System.DateTime.Now >= beforeNotice.endTime)
            {
                return false;
            }

            return true;
        }
    }
    /// <summary>
    /// 游戏后公告数量
    /// </summary>
    public int afterNoticeCount
    {
        get { return _m_niAfterNotice.Count; }
    }

    /// <summary>
    /// 游戏后公告是否已经初始化
    /// </summary>
    public bool isInitAfterNotice
    {
        get { return _m_bInitAfterNotice; }
    }

    /// <summary>
    /// 通过下标找到游戏后公告
    /// </summary>
    /// <param name="_index">下标</param>
    public NoticeInfo getAfterNoticeByIndex(int _index)
    {
        if (!_m_bInitBeforeNotice)
        {
            analysisGameBeforeNotice();
        }

        // Out-of-range indexes, including negative ones, give null rather than an exception.
        if (_index < 0 || _index >= _m_niAfterNotice.Count)
        {
            return null;
        }
        return _m_niAfterNotice[_index];
    }

    private void analysisGameBeforeNotice()
    {
        // The flag is set before parsing, so an empty or itemless message is not read again on
        // later accesses.
        _m_bInitBeforeNotice = true;
        var _message = WCGSingleton<LANRARIAGameBeforeNoticeMgr>.instance.gameBeforeNoticeMsg;

        if(string.IsNullOrEmpty(_message))
        {
            return;
        }

        // The message is treated as a JSON array, and only its first element becomes the notice.
        JsonData _jsonData = JsonMapper.ToObject(_message);
        JsonData _temp = null;
        if (_jsonData.Count > 0)
            _temp = _jsonData[0];
        if(_temp == null)
        {
            Debug.Log("暂时没有游戏前公告数据");
            return;
        }

        _m_niBeforeNotice = new NoticeInfo();
        _m_niBeforeNotice.SetData(_temp);
    }

    private void analysisGameAfterNotice()
    {
        _m_bInitAfterNotice = true;
    }
}

/// <summary>
/// Notice 信息
/// </summary>
public class NoticeInfo
{

    /// <summary>
    /// 公告开始时间
    /// </summary>
    public DateTime beginTime;
    /// <summary>
    /// 公告结束时间
    /// </summary>
    public DateTime endTime;
    /// <summary>
    /// 公告标题
    /// </summary>
    public string title;
    /// <summary>
    /// 公告
    /// </summary>
    public NoticeContent content;

    public NoticeInfo()
    { }

    public void SetData(JsonData _data)
    {
        if (_data.Keys.Contains("beginTime")
    && _data["beginTime"] != null)
        {
            // ParseExact needs exactly this pattern, for example "2020-01-31 08:00:00", and throws
            // on any other shape. A missing key leaves the field at DateTime.MinValue.
            beginTime = DateTime.ParseExact(_data["beginTime"].ToString(), "yyyy-MM-dd HH:mm:ss", CultureInfo.CurrentCulture);
        }
        if (_data.Keys.Contains("endTime")
            && _data["endTime"] != null)
        {
            endTime = DateTime.ParseExact(_data["endTime"].ToString(), "yyyy-MM-dd HH:mm:ss", CultureInfo.CurrentCulture);
        }

        if (_data.Keys.Contains("title")
            && _data["title"] != null)
        {
            title =_data["title"].ToString();
        }

        JsonData _noticeData = null;
        if (_data.Keys.Contains("noticeList")
            && _data["noticeList"] != null)
        {
            _noticeData = _data["noticeList"];
            if (_noticeData == null || _noticeData.Count == 0)
            {
                return;
            }

            // Only the first noticeList entry is kept; any later entries are ignored.
            _noticeData = _noticeData[0];

            if (_noticeData == null)
            {
                return;
            }
            content = new NoticeContent(_noticeData);
        }
    }
}

/// <summary>
/// 公告内容
/// </summary>
public class NoticeContent
{
    /// <summary>
    /// 标题
    /// </summary>
    public string subject;
    /// <summary>
    /// 内容列表
    /// </summary>
    public List<NoticeSubContent> subContentList;

    public NoticeContent(JsonData _data)
    {
        subContentList = new List<NoticeSubContent>();

        if (_data.Keys.Contains("subject")
            && _data["subject"] != null)
        {
            subject = _data["subject"].ToString();
        }


        JsonData _jsonData = null;
        if (_data.Keys.Contains("content")
      && _data["content"] != null)
        {
            _jsonData = _data["content"];

            JsonData _subData = null;
            // Null entries are skipped, so indexes in subContentList can differ from those in the
            // JSON array.
            for (int i = 0; i < _jsonData.Count; i++)
            {
                _subData = _jsonData[i];
                if (_subData == null)
                {
                    continue;
                }
                subContentList.Add(new NoticeSubContent(_subData));
            }
        }
    }

    /// <summary>
    /// 公告子内容
    /// </summary>
    /// <param name="_index">下标</param>
    public NoticeSubContent getSubContent(int _index)
    {
        if (_index < 0 || _index >= subContentList.Count)
        {
            return null;
        }
        return subContentList[_index];
    }
}

/// <summary>
/// 公告子内容
/// </summary>
public class NoticeSubContent
{
    /// <summary>
    /// 内容的类型
    /// </summary>
    public EWCGNoticeContentType contentType;

    public string content;

    public NoticeSubContent(JsonData _data)
    {
        if (_data.Keys.Contains("type")
       && !string.IsNullOrEmpty(_data["type"].ToString()))
        {
            // The type text is matched to an EWCGNoticeContentType name, ignoring case; Enum.Parse
            // throws if no name matches.
            contentType = (EWCGNoticeContentType)(Enum.Parse(typeof(EWCGNoticeContentType), _data["type"].ToString(),true));
        }
        if (_data.Keys.Contains("content")
            && !string.IsNullOrEmpty(_data["content"].ToString()))
        {
            content = _data["content"].ToString();
        }
    }

    public override string ToString()
    {
        return "contentType： "+contentType + "\t\tcontent：  "+content;
    }
}
