/*
 * Keeps three long version counters for exported AI assets and saves them through the base
 * settings class as one pipe-separated string. _makeSettingStr writes the fields in a fixed order,
 * and _initSettingStr parses them back by position, so the two methods must change together. The
 * static instance is created on first access and is bound to the "_wcg_ai_export" save path. Each
 * setter saves immediately after it updates its field.
 */
using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 保存资源块的 ai导出相关的资源的设置
/// </summary>
public class WCGAIExportSetting : _AALBasicSettingInfo
{
    public WCGAIExportSetting(string _savePath)
        : base(_savePath)
    {
        // The asset version starts at -1 and the two expansion counters start at 0. A loaded
        // string overwrites only the fields it contains.
        _m_lAIExportAssetVersion = -1;
        _m_lAutoExpandResNum = 0;
        _m_lAutoExpandAreaPlatResNum = 0;
    }

    private static WCGAIExportSetting _g_instance = null;
    public static WCGAIExportSetting instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGAIExportSetting(_m_sAIExportPath);
            }
            return _g_instance;
        }
    }

    private static string _m_sAIExportPath = "_wcg_ai_export";

    /// <summary>
    /// ai资源的版本号
    /// </summary>
    private long _m_lAIExportAssetVersion;
    /// <summary>
    /// 补丁的扩展给他的亚版本号
    /// </summary>
    private long _m_lAutoExpandResNum;
    /// <summary>
    /// 补丁的扩展给他的亚版本号
    /// </summary>
    private long _m_lAutoExpandAreaPlatResNum;
    

    /// <summary>
    /// ai资源的版本号 获取函数
    /// </summary>
    public long aiExportAssetVersion { get { return _m_lAIExportAssetVersion; } }

    /// <summary>
    /// 补丁的扩展给他的亚版本号
    /// </summary>
    public long autoExpandResNum { get { return _m_lAutoExpandResNum; } }

    /// <summary>
    /// 补丁的扩展给他的亚版本号
    /// </summary>
    public long autoExpandAreaPlatResNum { get { return _m_lAutoExpandAreaPlatResNum; } }

    public const Char settingLocalSaveSplit = '|';

    #region 实现基类 _AALBasicSettingInfo的接口

    /// <summary>
    /// Example: version 12 with counters 3 and 0 produces "12|3|0". The field order here is the
    /// format that _initSettingStr expects.
    /// </summary>
    protected override string _makeSettingStr()
    {
        System.Text.StringBuilder _sb = new System.Text.StringBuilder();
        _sb.Append(_m_lAIExportAssetVersion);
        _sb.Append(settingLocalSaveSplit);

        _sb.Append(_m_lAutoExpandResNum);
        _sb.Append(settingLocalSaveSplit);
		
		_sb.Append(_m_lAutoExpandAreaPlatResNum);

        return _sb.ToString();
    }

    /// <summary>
    /// A null or empty string keeps the current values. Fields are read by position, so "12" sets
    /// only the asset version and leaves both counters as they were. long.Parse throws on a
    /// non-numeric part, for example the empty middle segment of "12||0".
    /// </summary>
    protected override void _initSettingStr(string _infoStr)
    {
        if (string.IsNullOrEmpty(_infoStr))
        {
            return;
        }

        string[] _resultArr = _infoStr.Split(settingLocalSaveSplit);
        if (_resultArr.Length > 0)
        {
            _m_lAIExportAssetVersion = long.Parse(_resultArr[0]);
        }
        if (_resultArr.Length > 1)
        {
            _m_lAutoExpandResNum = long.Parse(_resultArr[1]);
        }
        if (_resultArr.Length > 2)
        {
            _m_lAutoExpandAreaPlatResNum = long.Parse(_resultArr[2]);
        }
    }
    #endregion
    /// <summary>
    /// 设置ai资源的本地存档版本号
    /// </summary>
    public void setAIExportAssetVersion(long _aiAssetVersion)
    {
        _m_lAIExportAssetVersion = _aiAssetVersion;
        saveSetting();
    }

    /// <summary>
    /// 设置补丁的扩展给他的亚版本号
    /// </summary>
    public void setAutoExpandAssetVersion(long _autoExpandAssetVersion)
    {
        // A value of 0 is ignored and nothing is saved. Any other value, including a negative one,
        // is stored and saved.
        if(_autoExpandAssetVersion == 0)
        {
            return;
        }
        _m_lAutoExpandResNum = _autoExpandAssetVersion;
        saveSetting();
    }

    /// <summary>
    /// 设置补丁的扩展给他的亚版本号
    /// </summary>
    public void setAutoExpandAreaPlatAssetVersion(long _autoExpandAreaPlatAssetVersion)
    {
        // Same rule as the other counter: 0 is skipped without saving.
        if(_autoExpandAreaPlatAssetVersion == 0)
        {
            return;
        }
        _m_lAutoExpandAreaPlatResNum = _autoExpandAreaPlatAssetVersion;
        saveSetting();
    }
}
