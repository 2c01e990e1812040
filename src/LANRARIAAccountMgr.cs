/*
 * Keeps the list of remembered login accounts and stores it in PlayerPrefs as three parallel
 * strings, with one line per account for names, passwords and custom messages, plus the current
 * user under its own key. LoadUsers fills the in-memory list once from those strings. RecordUser
 * and DeleteUser change the list and then have _saveData rebuild all three strings from it, while
 * ClearRecord empties the list and the strings directly. Lookups scan the list in order and skip
 * null entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
public class LANRARIAAccountMgr : WCGSingleton<LANRARIAAccountMgr>
{
    private const string LocalKey_MJUser = "MJUser";
    /// <summary>
    /// Set on the first LoadUsers call so later calls return without re-reading storage;
    /// ClearRecord does not reset it.
    /// </summary>
    private bool _m_bIsInited = false;
    /// <summary>
    /// Only _addUser adds here, so every entry has a non-empty name and password.
    /// </summary>
    private List<WCGAccountInfo> _m_lAccountList = new List<WCGAccountInfo>();
    public LANRARIAAccountMgr()
    {

    }


    public string User { get; set; }
    public long UID { get; set; }
    /// <summary>
    /// Newline-separated user names, where line N matches line N of RecordPsw and RecordCustomMsg;
    /// a missing key reads as empty.
    /// </summary>
    string RecordAccount
    {
        get
        {
            if (PlayerPrefs.HasKey("RecordAccount"))
            {
                return PlayerPrefs.GetString("RecordAccount");
            }
            return string.Empty;
        }
        set
        {
            PlayerPrefs.SetString("RecordAccount", value);
        }
    }

    string RecordPsw
    {
        get
        {
            if (PlayerPrefs.HasKey("RecordPsw"))
            {
                return PlayerPrefs.GetString("RecordPsw");
            }
            return string.Empty;
        }
        set
        {
            PlayerPrefs.SetString("RecordPsw", value);
        }
    }

    string RecordCustomMsg
    {
        get
        {
            if (PlayerPrefs.HasKey("RecordCustomMsg"))
            {
                return PlayerPrefs.GetString("RecordCustomMsg");
            }
            return string.Empty;
        }
        set
        {
            PlayerPrefs.SetString("RecordCustomMsg", value);
        }
    }

    #region operation conn

    /// <summary>
    /// Returns a new list holding the same WCGAccountInfo objects, so adding to or removing from
    /// the copy leaves this list alone, but editing an entry changes it here too.
    /// </summary>
    public List<WCGAccountInfo> cloneList()
    {
        List<WCGAccountInfo> _tempList = new List<WCGAccountInfo>();
        _tempList.AddRange(_m_lAccountList);
        return _tempList;
    }

    public void LoadUsers()
    {
        if (_m_bIsInited)
        {
            return;
        }
        _m_bIsInited = true;
        _m_lAccountList.Clear();
        StringReader _accountReader = new StringReader(RecordAccount);
        StringReader _pswReader = new StringReader(RecordPsw);
        StringReader _customReader = new StringReader(RecordCustomMsg);
        // Reads until the name or password string runs out, when Peek returns -1. All three
        // readers advance together, so a blank line that _addUser skips keeps later lines aligned;
        // if the custom string is shorter, ReadLine yields null for it.
        while (_accountReader.Peek() > 0 && _pswReader.Peek() > 0)
        {
            _addUser(_accountReader.ReadLine(), _pswReader.ReadLine(), _customReader.ReadLine());
        }

        // Restores the last current user saved by setCurUseUser.
        if (PlayerPrefs.HasKey(LocalKey_MJUser))
        {
            User = PlayerPrefs.GetString(LocalKey_MJUser);
        }
    }

    public void RecordUser(string _user, string _psw, string _customMsg)
    {
        Debug.Log("RecordUser......user: " + User);
        // An existing account only gets its password replaced and keeps its custom message; names
        // match case-sensitively.
        WCGAccountInfo _info = getAccountInfo(_user);
        if (_info == null)
        {
            _addUser(_user, _psw, _customMsg);
        }
        else
        {
            _info.password = _psw;
        }
        // Rewrites all three stored strings from the in-memory list as it stands.
        _saveData();
    }

    public void setCurUseUser(string _user)
    {
        User = _user;
        PlayerPrefs.SetString(LocalKey_MJUser, _user);
    }

    public void DeleteUser(string _user)
    {
        // Loads the stored accounts first so the list being rewritten holds them; when the name is
        // not found nothing is saved.
        LoadUsers();
        if (!_removeUser(_user))
        {
            return;
        }
        _saveData();
    }

    public void ClearRecord()
    {
        // The current-user key set by setCurUseUser is left as it is.
        _m_lAccountList.Clear();
        RecordAccount = string.Empty;
        RecordPsw = string.Empty;
        RecordCustomMsg = string.Empty;
    }

    /// <summary>
    /// Returns the first entry whose name equals the given one, or null for a null name or no
    /// match.
    /// </summary>
    public WCGAccountInfo getAccountInfo(string _userName)
    {
        if (_userName == null)
        {
            return null;
        }
        WCGAccountInfo _tempInfo = null;
        for (int _index = 0; _index < _m_lAccountList.Count; _index++)
        {
            _tempInfo = _m_lAccountList[_index];
            if (_tempInfo == null)
            {
                continue;
            }
            if (_tempInfo.userName.Equals(_userName))
            {
                return _tempInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first non-null entry, or null when the list is empty.
    /// </summary>
    public WCGAccountInfo getAUsefulAccountInfo()
    {
        WCGAccountInfo _tempInfo = null;
        for (int _index = 0; _index < _m_lAccountList.Count; _index++)
        {
            _tempInfo = _m_lAccountList[_index];
            if (_tempInfo == null)
            {
                continue;
            }
            return _tempInfo;
        }
        return null;
    }

    protected void _addUser(string _username, string _password, string _customMsg)
    {
        WCGAccountInfo _tempInfo = new WCGAccountInfo(_username, _password, _customMsg);
        // Drops accounts with a null or empty name or password, so such lines read from storage
        // are silently skipped.
        if (string.IsNullOrEmpty(_tempInfo.userName) || string.IsNullOrEmpty(_tempInfo.password))
        {
            return;
        }
        _m_lAccountList.Add(_tempInfo);
    }

    protected bool _removeUser(string _username)
    {
        WCGAccountInfo _tempInfo = null;
        for (int _index = 0; _index < _m_lAccountList.Count; _index++)
        {
            _tempInfo = _m_lAccountList[_index];
            if (_tempInfo == null)
            {
                continue;
            }
            if (_tempInfo.userName.Equals(_username))
            {
                // Only the first match is removed; the return value tells whether one was found.
                _m_lAccountList.RemoveAt(_index);
                return true;
            }
        }
        return false;
    }

    protected void _saveData()
    {
        StringBuilder _accountSb = new StringBuilder();
        StringBuilder _pswSb = new StringBuilder(); ;
        StringBuilder _customMsgSb = new StringBuilder();
        WCGAccountInfo _info;
        for (int i = 0; i < _m_lAccountList.Count; ++i)
        {
            _info = _m_lAccountList[i];
            if (_info == null)
            {
                continue;
            }

            // AppendLine ends each value with a newline, so a null custom message still writes an
            // empty line and keeps the three strings aligned for LoadUsers.
            _accountSb.AppendLine(_info.userName);
            _pswSb.AppendLine(_info.password);
            _customMsgSb.AppendLine(_info.customMsg);
        }
        RecordAccount = _accountSb.ToString();
        RecordPsw = _pswSb.ToString();
        RecordCustomMsg = _customMsgSb.ToString();
    }
    #endregion
}
