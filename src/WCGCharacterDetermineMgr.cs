using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Checks of text the player types: forbidden words (from the detector tables, read by init once
/// the tables are loaded), length, e-mail form; and text helpers for shown messages.
/// </summary>
public class WCGCharacterDetermineMgr : WCGSingleton<WCGCharacterDetermineMgr>
{
    // Language keys carry this mark; other text is shown as it is.
    private const string _g_sLanguageKeyMark = "#*";
    private static readonly Regex _g_rEmail = new Regex(@"^[A-Za-z0-9._%+\-]+@[A-Za-z0-9\-]+(\.[A-Za-z0-9\-]+)*\.[A-Za-z]{2,}$");
    // A format placeholder such as {0} or {1:D2}.
    private static readonly Regex _g_rPlaceholder = new Regex(@"^\{\d+(,-?\d+)?(:[^{}]*)?\}");

    private List<string> _m_lIllegalCharacterList = new List<string>();
    private List<string> _m_lIllegalNameList = new List<string>();

    /// <summary>
    /// Reads the forbidden words of general text and of player names from the loaded tables.
    /// </summary>
    public void init()
    {
        _m_lIllegalCharacterList.Clear();
        _m_lIllegalNameList.Clear();
        foreach (WCGDetectorCharacterRefObj _ref in WCGSingleton<WCGRefCoreMgr>.instance.detectorCharacterMap.refList)
        {
            if (null != _ref && !string.IsNullOrEmpty(_ref.illegal_character))
            {
                _m_lIllegalCharacterList.Add(_ref.illegal_character);
            }
        }
        foreach (WCGDetectorPlayerNameRefObj _ref in WCGSingleton<WCGRefCoreMgr>.instance.detectorPlayerNameMap.refList)
        {
            if (null != _ref && !string.IsNullOrEmpty(_ref.illegal_character))
            {
                _m_lIllegalNameList.Add(_ref.illegal_character);
            }
        }
    }

    /// <summary>
    /// Whether the text holds a forbidden word (case ignored).
    /// </summary>
    public bool isIllegal(string _str)
    {
        return _containsAny(_str, _m_lIllegalCharacterList);
    }

    /// <summary>
    /// A name may hold neither a forbidden word nor a word forbidden in names.
    /// </summary>
    public bool isPlayerNameIllegal(string _str)
    {
        return _containsAny(_str, _m_lIllegalCharacterList) || _containsAny(_str, _m_lIllegalNameList);
    }

    /// <summary>
    /// Puts one '*' for each character of every forbidden word in the text.
    /// </summary>
    public void replaceIllegalCharacter(ref string _str)
    {
        if (string.IsNullOrEmpty(_str))
        {
            return;
        }
        for (int i = 0; i < _m_lIllegalCharacterList.Count; i++)
        {
            string _word = _m_lIllegalCharacterList[i];
            int _idx = _str.IndexOf(_word, System.StringComparison.OrdinalIgnoreCase);
            while (_idx >= 0)
            {
                _str = _str.Substring(0, _idx) + new string('*', _word.Length) + _str.Substring(_idx + _word.Length);
                _idx = _str.IndexOf(_word, _idx + _word.Length, System.StringComparison.OrdinalIgnoreCase);
            }
        }
    }

    /// <summary>
    /// Whether the length of the text lies in [_minLen, _maxLen]; a bound below 0 is no bound. With
    /// _wideAsTwo a character beyond ASCII counts two.
    /// </summary>
    public bool isSuitableLength(string _str, int _minLen, int _maxLen, bool _wideAsTwo)
    {
        int _len = 0;
        if (null != _str)
        {
            for (int i = 0; i < _str.Length; i++)
            {
                _len += (_wideAsTwo && _str[i] > 0x7F) ? 2 : 1;
            }
        }
        if (_minLen >= 0 && _len < _minLen)
        {
            return false;
        }
        if (_maxLen >= 0 && _len > _maxLen)
        {
            return false;
        }
        return true;
    }

    public bool checkEmailAdress(string _str)
    {
        return !string.IsNullOrEmpty(_str) && _g_rEmail.IsMatch(_str.Trim());
    }

    /// <summary>
    /// Whether the text is a language key (WCGTextTranslate) rather than text to show as it is.
    /// </summary>
    public bool needTranslation(string _str)
    {
        return !string.IsNullOrEmpty(_str) && _str.StartsWith(_g_sLanguageKeyMark);
    }

    /// <summary>
    /// Makes server text (which may hold JSON braces) safe for string.Format: braces are doubled
    /// except those of the placeholders {0}, {1}....
    /// </summary>
    public string chgJson(string _str)
    {
        if (string.IsNullOrEmpty(_str))
        {
            return string.Empty;
        }
        StringBuilder _sb = new StringBuilder(_str.Length + 8);
        int i = 0;
        while (i < _str.Length)
        {
            char c = _str[i];
            if (c == '{')
            {
                Match _placeholderMatch = _g_rPlaceholder.Match(_str.Substring(i));
                if (_placeholderMatch.Success)
                {
                    _sb.Append(_placeholderMatch.Value);
                    i += _placeholderMatch.Length;
                    continue;
                }
                _sb.Append("{{");
            }
            else if (c == '}')
            {
                _sb.Append("}}");
            }
            else
            {
                _sb.Append(c);
            }
            i++;
        }
        return _sb.ToString();
    }

    /// <summary>
    /// A span of seconds as clock text: 125 gives "02:05", 3725 gives "1:02:05"; below 0 is 0.
    /// </summary>
    public string showTranfromTime(int _seconds)
    {
        if (_seconds < 0)
        {
            _seconds = 0;
        }
        int _hour = _seconds / 3600;
        int _min = (_seconds % 3600) / 60;
        int _sec = _seconds % 60;
        if (_hour > 0)
        {
            return string.Format("{0}:{1:D2}:{2:D2}", _hour, _min, _sec);
        }
        return string.Format("{0:D2}:{1:D2}", _min, _sec);
    }

    private static bool _containsAny(string _str, List<string> _words)
    {
        if (string.IsNullOrEmpty(_str))
        {
            return false;
        }
        for (int i = 0; i < _words.Count; i++)
        {
            if (_str.IndexOf(_words[i], System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
        }
        return false;
    }
}
