/*
 * Keeps an in-memory list of formatted battle log lines and writes them to a file under the
 * persistent data path. Every method returns at once when showDebug is off. Init,
 * AddLog(BattleLog) and ExportLog carry Conditional("UNITY_EDITOR"), so calls to them are dropped
 * where that symbol is undefined, while AddLog(long, string) stays callable in any build.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;

public class WCGBattleLogMgr : WCGSingleton<WCGBattleLogMgr>
{
    /// <summary>
    /// Entries are kept as finished strings, so GetLog runs when an entry is added and later
    /// changes to the units do not alter it.
    /// </summary>
    private List<string> _m_lLogList = new List<string>();
    [Conditional("UNITY_EDITOR")]
    public void Init()
    {
        if (
            !WCGSingleton<WCGGame>
                 .instance
                 .mainCamera
                 .wcgGameSetting
                 .showDebug)
            return;

        _m_lLogList.Clear();
    }

    [Conditional("UNITY_EDITOR")]
    public void AddLog(BattleLog _log)
    {
        if (
            !WCGSingleton<WCGGame>
                 .instance
                 .mainCamera
                 .wcgGameSetting
                 .showDebug)
            return;

        _m_lLogList.Add("时间轴:" + _log.Timeline + "->" + _log.GetLog());
    }

    public void AddLog(long _timeLine, string _log)
    {
        if (
            !WCGSingleton<WCGGame>
                 .instance
                 .mainCamera
                 .wcgGameSetting
                 .showDebug)
            return;
        _m_lLogList.Add("时间轴:" + _timeLine + "->" + _log);
    }

    [Conditional("UNITY_EDITOR")]
    public void ExportLog(string _fileName)
    {
        if (
            !WCGSingleton<WCGGame>
                 .instance
                 .mainCamera
                 .wcgGameSetting
                 .showDebug)
            return;
        string path =
            Application.persistentDataPath + "/WCGBattleLog/" + _fileName;
        // Deletes any old file so the export replaces it. The directory is created before
        // File.CreateText, which needs it to exist.
        if (File.Exists(path))
            File.Delete(Path.GetFullPath(path));
        if (
            !Directory.Exists(
                 Application.persistentDataPath + "/WCGBattleLog"))
            Directory.CreateDirectory(
                Application.persistentDataPath + "/WCGBattleLog");
        using (StreamWriter _sw = File.CreateText(path))
        {
            for (int i = 0; i < _m_lLogList.Count; i++)
            {
                _sw.Write(_m_lLogList[i]);
                // The dashed separator goes only between lines: three entries give two separators,
                // and an empty list still produces an empty file.
                if (i < _m_lLogList.Count - 1)
                    _sw.Write(
                        "\n---------------------------------------------\n");
            }
        }
    }
}
