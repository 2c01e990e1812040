/*
 * Holds one scheduled local notification built from a WCGLocalPushRefObj, exposing its fields
 * through null-safe getters and keeping a changeable next push time. The constructor sets a first
 * time, and SetPushTime recomputes it from a seconds offset bounded by the reference's minimum and
 * maximum intervals. Each getter falls back to a neutral value (-1, NO_NEED_TIME, NONE, empty
 * text, false, 0) when no reference was given. Title and content are passed through
 * WCGTextTranslate on every read.
 */
using System;

public class WCGLocalPushObj
{
    private WCGLocalPushRefObj refObj;
    private DateTime pushTime;

    public WCGLocalPushObj(WCGLocalPushRefObj _refObj)
    {
        // With a null reference the object stays empty: refObj remains null and pushTime keeps
        // default(DateTime), so nextPushTime reads as DateTime.MinValue.
        if (_refObj == null)
        {
            return;
        }

        refObj = _refObj;

        // FIXED builds today's date at the reference's hour, minute and second, which may already
        // be past; e.g. at 15:00 with 09:30:00 it gives today at 09:30. Any other type is due at
        // once.
        if (_refObj.timeType == (int)EWCGLocalPushTimeType.FIXED)
        {
            pushTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, _refObj.hour, _refObj.minute, _refObj.second);
        }
        else
        {
            pushTime = DateTime.Now;
        }
        
    }

    /// <summary>
    /// 推送id
    /// </summary>
    public int id
    {
        get
        {
            if (null == refObj)
            {
                return -1;
            }
            return refObj.id;
        }
    }

    /// <summary>
    /// 时间类型
    /// </summary>
    public EWCGLocalPushTimeType timeType
    {
        get
        {
            if (null == refObj)
            {
                return EWCGLocalPushTimeType.NO_NEED_TIME;
            }
            return (EWCGLocalPushTimeType)refObj.timeType;
        }
    }

    /// <summary>
    /// 内容类型
    /// </summary>
    public EWCGLocalPushContentType contentType
    {
        get
        {
            if (null == refObj)
            {
                return EWCGLocalPushContentType.NONE;
            }
            return (EWCGLocalPushContentType)refObj.contentType;
        }
    }

    /// <summary>
    /// 标题
    /// </summary>
    public string title
    {
        get
        {
            if (null == refObj)
            {
                return string.Empty;
            }
            return WCGSingleton<WCGTextTranslate>.instance.getLanguage(refObj.title);
        }
    }

    /// <summary>
    /// 内容
    /// </summary>
    public string content
    {
        get
        {
            if (null == refObj)
            {
                return string.Empty;
            }
            return WCGSingleton<WCGTextTranslate>.instance.getLanguage(refObj.content);
        }
    }

    /// <summary>
    /// 是否重复推送
    /// </summary>
    public bool isRepeat
    {
        get
        {
            if (null == refObj)
            {
                return false;
            }
            return refObj.isRepeat;
        }
    }

    /// <summary>
    /// 重复推送时间（单位：sec）
    /// </summary>
    public long repeatSec
    {
        get
        {
            if (null == refObj)
            {
                return 0;
            }
            return refObj.repeatTime;
        }
    }

    /// <summary>
    /// 下次推送消息时间
    /// </summary>
    public DateTime nextPushTime
    {
        get
        {
            return pushTime;
        }
    }


    /// <summary>
    /// 设置推送时间
    /// </summary>
    /// <param name="_addSec"></param>
    public void SetPushTime(long _addSec)
    {

        if (refObj == null)
        {
            return;
        }

        // Checks run in this order. A negative offset is applied as given, before any clamping, so
        // -60 sets the time one minute in the past.
        if (_addSec<0)
        {
            pushTime = DateTime.Now.AddSeconds(_addSec);
            return;
        }

        // An offset above MaxSecInterval is not clamped down; the push time is set one second
        // before now instead.
        if (_addSec > refObj.MaxSecInterval)
        {
            pushTime = DateTime.Now.AddSeconds(-1);
            return;
        }

        // Short offsets are raised to the minimum, e.g. 5 with minSecInterval 60 becomes 60.
        if (_addSec< refObj.minSecInterval)
        {
            _addSec = refObj.minSecInterval;
        }

        // For FIXED the clamped offset is not used and the time returns to today's fixed clock
        // time; only other types use now plus the offset.
        if (timeType == EWCGLocalPushTimeType.FIXED)
        {
            pushTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, refObj.hour, refObj.minute, refObj.second);
        }
        else
        {
            pushTime =  DateTime.Now.AddSeconds(_addSec);
        }

        
    }
}
