/*
 * Two holders that point at a UI window by bundle path and object name, one for battle special
 * notices and one for tutorial windows. Each parses 'AssetPath:ObjName' text with readIndex,
 * adding '.unity3d' when missing. Each also reads '|'-separated lists of such pairs and joins a
 * pair back into a 'path/name' index with makeIndexName.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
                                                                    
// 战场特殊提示信息集合
[Serializable]
public class WCGBattleSpecialNoticeInfo
{
    public string assetPath = null; // 配置文件AssetBund名
    public string wndObjName = null; // 配置文件对象名

    //	固定格式   AssetPath:ObjName
    public void readIndex(string _str, string _columnName = "")
    {
        // Empty pieces are dropped, so 'ui/tips::wnd' still gives two parts. With fewer than two
        // parts, the warning is logged and both fields keep their previous values, which are null
        // on a new object.
        string[] strName = _str.Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
        if (strName.Length < 2)
        {
            Debug.LogWarning("没有配置 特殊提示窗口对象名! columnName: " + _columnName);
            return;
        }
        
        this.assetPath = strName[0];
        // 'ui/tips:wnd' becomes assetPath 'ui/tips.unity3d'; a path already ending in '.unity3d'
        // is kept as is.
        if (!this.assetPath.EndsWith(".unity3d"))
            this.assetPath += ".unity3d";

        this.wndObjName = strName[1];
    }

    public static List<WCGBattleSpecialNoticeInfo> readSpecialNoticeInfoList(string _str)
    {
        List<WCGBattleSpecialNoticeInfo> retList = new List<WCGBattleSpecialNoticeInfo>();
        if (_str == null || _str.Length <= 0)
            return retList;

        string[] sceStrArray = _str.Split('|');
        for (int i = 0; i < sceStrArray.Length; ++i)
        {
            // Every piece becomes an entry, even an empty or invalid one whose fields stay null.
            // The list length therefore always equals the number of '|'-separated pieces.
            WCGBattleSpecialNoticeInfo newInfo = new WCGBattleSpecialNoticeInfo();
            newInfo.readIndex(sceStrArray[i]);
            retList.Add(newInfo);
        }
        return retList;
    }

    public string makeIndexName()
    {
        // For 'ui/tips:wnd' this yields 'ui/tips.unity3d/wnd'. An unparsed entry gives just '/',
        // since null parts concatenate as empty.
        return assetPath + "/" + this.wndObjName;
    }

    public override string ToString()
    {
        return string.Format("{0}:{1}", this.assetPath, this.wndObjName);
    }
}

// 战场教程信息集合
[Serializable]
public class WCGBattleTutorialLevelInfo
{
    public string assetPath = null; // 配置文件AssetBund名
    public string wndObjName = null; // 配置文件对象名
    
    //	固定格式   AssetPath:ObjName
    public void readIndex(string _str, string _columnName = "")
    {
        string[] strName = _str.Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
        if (strName.Length < 2)
        {
            Debug.LogWarning("没有配置 教程窗口对象名! columnName: " + _columnName);
            return;
        }

        this.assetPath = strName[0];
        if (!this.assetPath.EndsWith(".unity3d"))
            this.assetPath += ".unity3d";

        this.wndObjName = strName[1];
    }

    /// <summary>
    /// Stores both values as given, without the '.unity3d' suffix that readIndex adds.
    /// WCGDungeonRefObj.readBattleTutorialInfoList fills its entries this way.
    /// </summary>
    public void setValue(string _strAssetPath, string _objName)
    {
        this.assetPath = _strAssetPath;
        this.wndObjName = _objName;
    }

    public static List<WCGBattleTutorialLevelInfo> readSpecialNoticeInfoList(string _str)
    {
        List<WCGBattleTutorialLevelInfo> retList = new List<WCGBattleTutorialLevelInfo>();
        if (_str == null || _str.Length <= 0)
            return retList;

        // Reads the '|' list the same way as the notice version, but builds tutorial entries
        // through readIndex.
        string[] sceStrArray = _str.Split('|');
        for (int i = 0; i < sceStrArray.Length; ++i)
        {
            WCGBattleTutorialLevelInfo newInfo = new WCGBattleTutorialLevelInfo();
            newInfo.readIndex(sceStrArray[i]);
            retList.Add(newInfo);
        }
        return retList;
    }

    public string makeIndexName()
    {
        return assetPath + "/" + this.wndObjName;
    }

    public override string ToString()
    {
        return string.Format("{0}:{1}", this.assetPath, this.wndObjName);
    }
}
