using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using GarvaFen;
using SQLite4Unity3d;

/// <summary>
/// 语言字符串库. The strings ship as an SQLite database in the TextAsset _objName of the asset
/// bundle _resPath (of _resCore). Its table, named after that object, has the key column lang_key
/// (the key as the code writes it, e.g. "#*confirm") and one text column per language, named as
/// EWCGLanguage (EN_US, ZH_CN, ...). Strings are read for the current language and kept in a map
/// until the language changes. The library opened last is the one WCGTextTranslate asks; a key it
/// lacks is read from the libraries opened before it (the game's strings, then the platform's).
/// </summary>
public abstract class WCGLanguageSqliteBase : _IWCGLanguageSqliteInterface
{
    private SQLiteConnection _m_scConnection = null;
    // 当前语言已读出的字符串
    private Dictionary<string, string> _m_dicLanguageMap = new Dictionary<string, string>();
    // 已打开的字符串库, the last opened first
    private static List<WCGLanguageSqliteBase> _g_openedList = new List<WCGLanguageSqliteBase>();

    // 读取资源包的资源核心
    protected virtual ALResourceCore _resCore {
        get {
            return WCGGameResCore.instance;
        }
    }
    // 获取资源包中的对象名称
    protected virtual string _objName {
        get {
            return WCGLanuageAsset.AssetObjName;
        }
    }
    // 获取资源包路径
    protected virtual string _resPath {
        get {
            return WCGLanuageAsset.AssetPath;
        }
    }

    /// <summary>
    /// Loads the database from its bundle, writes it to the persistent data folder, opens it and
    /// makes this library the one WCGTextTranslate asks. _doneDelegate runs in every case; when the
    /// database can't be had, every key reads as itself.
    /// </summary>
    public void initDB(Action _doneDelegate)
    {
        _resCore.loadAsset(_resPath, (bool _isSuc, ALAssetBundleObj _assetObj) =>
        {
            TextAsset dbAsset = null;
            if (_isSuc && null != _assetObj)
            {
                dbAsset = _assetObj.load(_objName) as TextAsset;
            }
            if (null == dbAsset)
            {
                Debug.LogError("Language db load error: " + _resPath + " " + _objName);
            }
            else
            {
                _openDB(dbAsset.bytes);
            }
            if (null != _doneDelegate)
            {
                _doneDelegate();
            }
        }, null);
    }

    protected void _openDB(byte[] _dbBytes)
    {
        if (null != _m_scConnection)
        {
            _m_scConnection.Close();
            _m_scConnection = null;
        }
        string dbPath = Application.persistentDataPath + "/" + _objName + ".db";
        File.WriteAllBytes(dbPath, _dbBytes);
        _m_scConnection = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadOnly);
        clearLanguageMap();
        _g_openedList.Remove(this);
        _g_openedList.Insert(0, this);
        WCGSingleton<WCGTextTranslate>.instance.regTranslateObj(this);
    }

    public void clearLanguageMap()
    {
        _m_dicLanguageMap.Clear();
    }

    /// <summary>
    /// The text of _key in the current language, from this library or else from one opened before
    /// it; a key with no text reads as itself.
    /// </summary>
    public string GetLanguage(string _key)
    {
        if (string.IsNullOrEmpty(_key) || null == _m_scConnection)
        {
            return _key;
        }
        string text = null;
        if (_m_dicLanguageMap.TryGetValue(_key, out text))
        {
            return text;
        }
        text = _readText(_key);
        for (int i = 0; null == text && i < _g_openedList.Count; i++)
        {
            if (_g_openedList[i] != this)
            {
                text = _g_openedList[i]._readText(_key);
            }
        }
        if (null == text)
        {
            text = _key;
        }
        _m_dicLanguageMap[_key] = text;
        return text;
    }

    // 本库中 _key 的当前语言文字, null when it has none
    private string _readText(string _key)
    {
        if (null == _m_scConnection)
        {
            return null;
        }
        string column = WCGGameSetting.instance.getCurrentLanguage().ToString();
        return _m_scConnection.ExecuteScalar<string>("SELECT " + column + " FROM " + _objName + " WHERE lang_key = ?", _key);
    }

    /// <summary>
    /// The text of _langKey with {0}, {1}, ... filled from _args.
    /// </summary>
    public string getLanguage(string _langKey, params object[] _args)
    {
        return string.Format(GetLanguage(_langKey), _args);
    }
}
