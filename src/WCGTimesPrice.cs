/*
 * Pairs a count with a gem cost and parses lists of such pairs from "times:gem;times:gem" text.
 * WCGGeneralRefObj.getTimesPrice searches the resulting list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WCGTimesPrice
{
    public int times;//首战奖励领取次数，单局玩家军衔奖励领取次数
    public int gem_cost;

    #region 接口
    /// <summary>
    /// Null or empty input returns null, not an empty list. Empty pieces and pieces that read
    /// rejects are skipped, so "1:10;;bad;2:20" yields two entries.
    /// </summary>
    public static List<WCGTimesPrice> getTimesPriceList(string _str)
    {
        if (string.IsNullOrEmpty(_str))
        {
            return null;
        }

        WCGTimesPrice tempTimesPrice = null;
        string[] strList = _str.Split(';');
        List<WCGTimesPrice> retTimesPriceList = new List<WCGTimesPrice>();
        for (int i = 0; i < strList.Length; ++i)
        {
            if (string.IsNullOrEmpty(strList[i]))
            {
                continue;
            }

            tempTimesPrice = read(strList[i]);
            if (tempTimesPrice != null)
            {
                retTimesPriceList.Add(tempTimesPrice);
            }
        }

        return retTimesPriceList;
    }

    /// <summary>
    /// Needs exactly two ":" pieces: "3:40" gives times 3 and gem_cost 40. Any other shape logs an
    /// error and returns null, and a non-numeric piece makes Int32.Parse throw.
    /// </summary>
    public static WCGTimesPrice read(string _str)
    {
        WCGTimesPrice retTimesPrice = new WCGTimesPrice();
        if (!string.IsNullOrEmpty(_str))
        {
            string[] args = _str.Split(':');
            if (args.Length == 2)
            {
                retTimesPrice.times = Int32.Parse(args[0]);
                retTimesPrice.gem_cost = Int32.Parse(args[1]);
                return retTimesPrice;
            }
            else
            {
                Debug.LogError("数据解析失败， " + _str);
                return null;
            }
        }

        return null;
    }
    #endregion
}
