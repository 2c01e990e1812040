/*
 * Interactive emote records keyed by face_id. Each record names its resource through
 * WCGBattleFaceResPathInfo. That class parses 'path:object' strings, forces a .unity3d suffix onto
 * the path, and can read a '|'-separated list of such strings.
 */
using System;

[Serializable]
public class WCGBattleFaceResPathInfo
{
    public string assetPath;
    public string wndObjName;

    public void readIndex(string _str, string _columnName = "")
    {
        // RemoveEmptyEntries turns ':b' into a single part, which triggers the warning. In
        // 'a:b:c', the parts after the second are ignored.
        string[] v = _str.Split(new string[] { ":" }, System.StringSplitOptions.RemoveEmptyEntries);
        if (v.Length < 2)
        {
            UnityEngine.Debug.LogWarning("没有配置 对象名! columnName: " + _columnName);
            // On this early return, both fields keep their earlier values, which are null for a
            // new instance.
            return;
        }

        assetPath = v[0];
        if (!assetPath.EndsWith(".unity3d"))
        {
            // For example, 'ui/face:icon' becomes assetPath 'ui/face.unity3d' and wndObjName
            // 'icon'.
            assetPath += ".unity3d";
        }
        wndObjName = v[1];
    }

    public static System.Collections.Generic.List<WCGBattleFaceResPathInfo> readSpecialNoticeInfoList(string _str)
    {
        System.Collections.Generic.List<WCGBattleFaceResPathInfo> list = new System.Collections.Generic.List<WCGBattleFaceResPathInfo>();
        // Null or empty input yields an empty list, never null.
        if (_str == null || _str.Length <= 0)
        {
            return list;
        }
        // Every segment is added even when readIndex warned, so a bad segment shows up as an entry
        // with null fields.
        string[] v = _str.Split('|');
        for (int i = 0; i < v.Length; i++)
        {
            WCGBattleFaceResPathInfo sni = new WCGBattleFaceResPathInfo();
            sni.readIndex(v[i]);
            list.Add(sni);
        }
        return list;
    }

    public string makeIndexName()
    {
        // Joins with '/' rather than ':'. This output therefore reads back through readIndex as a
        // single part and triggers its warning.
        return assetPath + "/" + wndObjName;
    }

    public override string ToString()
    {
        return string.Format("{0}:{1}", assetPath, wndObjName);
    }
}

[Serializable]
public class WCGFaceInBattleRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId
    {
        get
        {
            return face_id;
        }
    }

    public long face_id;        // 互动表情唯一id

    public long race_id;               // 表情和卡牌 
    public WCGGTextureIndex icon;            // 表情图片
    public WCGBattleFaceResPathInfo face_res;
}
