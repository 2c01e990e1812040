/*
 * Converts epoch milliseconds and second counts into local dates, packed clock integers and
 * display strings. SecondsToTime_Two fetches its localized format templates from WCGTextTranslate
 * on first use and caches them in static fields. clear() resets those caches to null so the next
 * call looks them up again. SecondsToTime_DayHourMin caches nothing and calls getLanguage with the
 * number on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public static class LANRARIATimeUtil
{
    /// <summary>
    /// This is the template for the under-one-minute case of SecondsToTime_Two. Null means it has
    /// not been fetched yet; if the lookup comes back empty, that branch returns an empty string.
    /// </summary>
    private static string timeLessOneMin = null;

    /// <summary>
    /// Nulls all six cached templates so each one is fetched again on its next use.
    /// </summary>
    public static void clear()
    {
        timeLessOneMin = null;
        timeMin = null;
        timeMinsec = null;
        timeTimeHour = null;
        timeLessOneDay = null;
        timeMoreOneDay = null;
    }

    /**
     * 毫秒转为实际时间
     */
    public static DateTime FromUTC(long _milliseconds)
    {
        DateTime dtRet = DateTime.MinValue;
        // The milliseconds are added to the 1970 epoch and the instant is then shifted into the local zone, so
        // the result is local clock time.
        dtRet = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1).AddMilliseconds(_milliseconds));
        return dtRet;
    }

    /*
     * common-小时：分 时间显示 
     * 04:08 类型的时间字符串 
     */
    public static String GetTimeNow(bool _showHour, bool _showSecond)
    {
        DateTime t_Date = DateTime.Now;
        StringBuilder sb = new StringBuilder();
        // Each part is padded to two digits, so 4:08:05 with the hour shown and seconds hidden
        // gives "04:08".
        if (_showHour)
        {
            sb.Append(t_Date.Hour.ToString("00"));
            sb.Append(":");
        }
        sb.Append(t_Date.Minute.ToString("00"));

        if (_showSecond)
        {
            sb.Append(":");
            sb.Append(t_Date.Second.ToString("00"));
        }
        return sb.ToString();
    }

    //获取系统时间
    public static Int32 GetTimeNow(bool _showSecond)
    {
        DateTime t_Date = DateTime.Now;
        // Packs the clock into an integer, HHMM or HHMMSS. For example, 14:05:09 gives 1405 or
        // 140509; the hour's leading zero is lost, so 04:08 gives 408.
        Int32 t_Time = 0;
        t_Time += t_Date.Hour;
        t_Time *= 100;
        t_Time += t_Date.Minute;
        if (_showSecond)
        {
            t_Time *= 100;
            t_Time += t_Date.Second;
        }
        return t_Time;
    }

    //常用显示  0天3小时3分钟
    public static string SecondsToTime_Two(float _secondsCount)
    {
        // The cast truncates toward zero, so 59.9 seconds is handled as 59.
        return SecondsToTime_Two((int)_secondsCount);
    }
    public static string SecondsToTime_Two(int _secondsCount)
    {
        // Negative input is clamped to 0 and then takes the under-one-minute branch.
        if (_secondsCount <= 0)
        {
            _secondsCount = 0;
        }
        int day = 0;
        int hour = 0;
        int miniute = 0;
        int second = 0;
        // Traced example: 90061 gives second 1 and a total of 1501 minutes. That yields hour
        // 1501/60=25%24=1, day 25/24=1, and minute 1501%60=1.
        second = _secondsCount % 60;
        miniute = _secondsCount / 60;
        hour = miniute / 60 % 24;
        day = (miniute / 60) / 24;
        miniute = miniute % 60;
        // The range of the count picks the template: under a minute, under an hour, under a day,
        // or a day and over.
        if (_secondsCount < 60)
        {
            if (timeLessOneMin == null)
            {
                timeLessOneMin = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Time_Less_one_Min");
            }
            return string.IsNullOrEmpty(timeLessOneMin) ? string.Empty : string.Format(timeLessOneMin, second);
        }
        else if (_secondsCount >= 60 && _secondsCount < 3600)
        {
            // An exact number of minutes uses the minute-only template; otherwise minutes and
            // seconds are both shown.
            if (_secondsCount % 60 == 0)
            {
                if (timeMin == null)
                {
                    timeMin = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*TimeMinute");
                }
                return string.IsNullOrEmpty(timeMin) ? string.Empty : string.Format(timeMin, miniute);
            }
            else
            {
                if (timeMinsec == null)
                {
                    timeMinsec = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Time_min_sec");
                }
                return string.IsNullOrEmpty(timeMinsec) ? string.Empty : string.Format(timeMinsec, miniute, second);
            }
        }
        else if (_secondsCount >= 3600 && _secondsCount < 3600 * 24)
        {
            // An exact number of hours uses the hour-only template; otherwise the hour plus minute
            // template is used.
            if (_secondsCount % 3600 == 0)
            {

                if (timeTimeHour == null)
                {
                    timeTimeHour = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*TimeHour");
                }
                return string.IsNullOrEmpty(timeTimeHour) ? string.Empty : string.Format(timeTimeHour, hour);
            }
            else
            {
                if (timeLessOneDay == null)
                {
                    timeLessOneDay = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*TimeLessoneday");
                }
                // When the minutes are zero but seconds remain, 1 is passed as the minute. For
                // example, 3605 gives hour 1, minute 0 and second 5, which formats as (1, 1).
                return string.IsNullOrEmpty(timeLessOneDay) ? string.Empty : string.Format(timeLessOneDay, hour > 0 ? hour : 0, miniute > 0 ? miniute : (second > 0 ? 1 : 0));
            }
        }
        else
        {
            if (timeMoreOneDay == null)
            {
                timeMoreOneDay = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*TimeMoreoneday");
            }
            // Seconds are dropped here. If the hour is zero but minutes remain, 1 is passed as the
            // hour: 86460 formats as (1, 1) and 86400 as (1, 0).
            return string.IsNullOrEmpty(timeMoreOneDay) ? string.Empty : string.Format(timeMoreOneDay, day, hour > 0 ? hour : miniute > 0 ? 1 : 0);
        }
    }

    //返回"01:36"
    public static String SecondsToTime_HourMin(float _secondsCount)
    {
        // Seconds are discarded and hours do not wrap at 24. 5760 gives 96 minutes, which becomes
        // "01:36", and 95 gives just "01" because the hour prefix only appears from one hour up.
        if (_secondsCount < 0)
            _secondsCount = 0;
        string time = string.Empty;
        long hour = 0;
        long minute = 0;

        minute = (Int64)(_secondsCount / 60);
        hour = minute / 60;
        minute %= 60;

        time = minute.ToString().PadLeft(2, '0');
        if (hour > 0)
            time = hour.ToString().PadLeft(2, '0') + ":" + time;
        return time;
    }

    //返回“00:01:36”,
    public static String SecondsToTime_hms(float _secondsCount)
    {
        if (_secondsCount < 0)
            _secondsCount = 0;
        string time = string.Empty;
        long hour = 0;
        long minute = 0;
        long second = 0;

        // The cast binds before %, so the fraction is truncated first: 96.7 gives second 36,
        // minute 1, and "00:01:36".
        second = (Int64)_secondsCount % 60;
        minute = (Int64)(_secondsCount / 60);
        hour = minute / 60;
        minute %= 60;

        time = hour.ToString().PadLeft(2, '0') + ":" + minute.ToString().PadLeft(2, '0') + ":" + second.ToString().PadLeft(2, '0');

        return time;
    }

    //返回时间，多长度字符串 2天10小时10分钟,根据长度自动判断
    public static string SecondsToTime_DayHourMin(float _secondsCount)
    {
        if (_secondsCount < 0)
            _secondsCount = 0;

        // Parts are inserted at the front in minute, hour, day order, so the final order is day,
        // hour, minute. Zero parts are left out, so a count under 60 seconds gives an empty
        // string.
        List<string> timeList = new List<string>();
        int day = 0;
        int hour = 0;
        int minute = 0;


        minute = (int)(_secondsCount / 60);
        hour = minute / 60;
        minute %= 60;
        if (minute > 0)
        {
            timeList.Insert(0, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*TimeMinute", minute));
        }
        day = hour / 24;
        hour %= 24;
        if (hour > 0)
        {
            timeList.Insert(0, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*TimeHour", hour));
        }
        if (day > 0)
        {
            timeList.Insert(0, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*TimeDay", day));
        }

        StringBuilder res = new StringBuilder();
        for (int i = 0; i < timeList.Count; i++)
        {
            res.Append(timeList[i]);
        }

        return res.ToString();
    }


    /// <summary>
    /// 通用显示key-多语言
    /// </summary>
    private static string timeMin;
    /// <summary>
    /// Like timeMin, each of these caches the template for one branch of SecondsToTime_Two, filled
    /// lazily and reset by clear().
    /// </summary>
    private static string timeMinsec;
    private static string timeTimeHour;
    private static string timeLessOneDay;
    private static string timeMoreOneDay;
    #region 毫秒转换
    /**
    * 毫秒转为年月日
    */

    public static int getTimeByYYYYMM(long _milliseconds)
    {
        // FromUTC returns local time, so the packed value is the local calendar date.
        DateTime dt = FromUTC(_milliseconds);
        return getTimeByYYYYMM(dt);
    }

    public static int getTimeByYYYYMM(DateTime _dt)
    {
        // Packs the date as an eight-digit yyyymmdd integer; for example, month 3 and day 7 end in
        // 0307.
        return _dt.Year * 10000 + _dt.Month * 100 + _dt.Day;
    }
    #endregion
}
