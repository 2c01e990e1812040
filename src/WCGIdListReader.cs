using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the list of ids that AI triggers, effects and conditions take as their text: ids
/// separated by ':' or '$'.
/// </summary>
public static class WCGIdListReader
{
    /// <summary>
    /// A bad id is logged as _errStr followed by the text and gives null.
    /// </summary>
    public static List<long> read(string _str, string _errStr)
    {
        try
        {
            List<long> ret = new List<long>();
            string[] ids = _str.Split(new char[] { ':', '$' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < ids.Length; i++)
            {
                ret.Add(long.Parse(ids[i]));
            }
            return ret;
        }
        catch (Exception)
        {
            Debug.LogError(_errStr + _str);
            return null;
        }
    }
}
