/*
 * Parses grade records from text: readGradeInfoList splits on ";" and passes each piece to
 * readGradeInfo, which splits on ":" into grade id, star value and legend score.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


[Serializable]
public class WCGGradeInfo
{

    public long grade_id;
    public int star_honer;
    public long legend_score;

    #region 接口
    /// <summary>
    /// Empty pieces are dropped, so "5::3:1200" still yields 5, 3 and 1200. Fewer than three pieces
    /// logs a warning and leaves the fields unchanged, and a non-numeric piece makes Parse throw.
    /// </summary>
    public void readGradeInfo(string _str, string _columnName = "")
    {
        string[] strs = _str.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);

        if (strs.Length < 3)
        {
            Debug.LogWarning("配置Error! columnName: " + _columnName);
            return;
        }

        this.grade_id = long.Parse(strs[0]);
        this.star_honer = int.Parse(strs[1]);
        this.legend_score = long.Parse(strs[2]);
    }

    public static List<WCGGradeInfo> readGradeInfoList(string _str, string _columnName = "")
    {
        List<WCGGradeInfo> retGradeInfoList = new List<WCGGradeInfo>();
        WCGGradeInfo tempGradeInfo = null;

        string[] strs = _str.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

        // Every piece adds an entry even when it is malformed, so a bad piece leaves an all-zero
        // entry in the list.
        for (int i = 0; i < strs.Length; i++)
        {
            tempGradeInfo = new WCGGradeInfo();
            tempGradeInfo.readGradeInfo(strs[i], _columnName);
            retGradeInfoList.Add(tempGradeInfo);
        }

        return retGradeInfoList;
    }
    #endregion
}
