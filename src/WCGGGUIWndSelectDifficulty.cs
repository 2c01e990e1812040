/*
 * Builds a list of difficulty levels from the EWCGDifficulty enum and steps through them one at a
 * time each time the common select control fires. After each step it reports the new level through
 * ChangeDifficultyAction. init must run before use, because it fills the list and hides the
 * window. Selecting does nothing until setEnable(true) is called.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// Holds a difficulty's position in the cycle, its translated name and its enum value.
/// </summary>
public class DifficultyInfo
{
    private Int32 _m_iIndex;
    private string _m_sDifficulty;//难度 简单 、普通 、…… 地狱
    private EWCGDifficulty _m_eDifficulty;//难度级别  

    public DifficultyInfo(Int32 _index,string _str, EWCGDifficulty _difficulty)
    {
        _m_iIndex = _index;
        _m_sDifficulty = _str;
        _m_eDifficulty = _difficulty;
       
    }
    public Int32 Index
    {
        get { return _m_iIndex; }

    }
    public string DifficultyName  
    {
        get { return _m_sDifficulty; }
    }
    
    public EWCGDifficulty DifficultyLevel
    {
        get { return _m_eDifficulty; }
    }
   
}

public class WCGGGUIWndSelectDifficulty : _AWCGGGUIWndCommonSelectChgItem
{
    private List<DifficultyInfo> _m_lAllDifficultyList;
    public System.Action<DifficultyInfo> ChangeDifficultyAction;
    /// <summary>
    /// Holds the current position in the difficulty list. Positions start at 0 and match
    /// DifficultyInfo.Index.
    /// </summary>
    private Int32 _m_iClickIndex = 0;
    private bool _m_bEnable = false;
    public WCGGGUIWndSelectDifficulty( WCGGGUIMonoCommonSelectChgItem _wnd)
        : base(_wnd)
	{
        _m_lAllDifficultyList = new List<DifficultyInfo>();
        ChangeDifficultyAction = null;
        _m_iClickIndex = 0;
        _m_bEnable = false;
	}

    public void init()
    {
        // Counts the enum's names, then loops over values 1 up to that count minus 1, so enum
        // value 0 is left out. An enum with 5 names gives entries for values 1 to 4, at indexes 0
        // to 3.
        Int32 upperBound = System.Enum.GetNames(typeof(EWCGDifficulty)).Length - 1;

        for (int i = 1; i < upperBound + 1; i++)
        {
            // The translation key is "#*" followed by the enum value's name.
            _m_lAllDifficultyList.Add(new DifficultyInfo(i-1,WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + (EWCGDifficulty)i), (EWCGDifficulty)i));
        }

        hideWnd();
    }


    public override string _getText()
    {
        if (null == _m_lAllDifficultyList)
        {
            return null;
        }
        // Looks up the name for the current index. Before any selection, that is index 0, the
        // first listed difficulty.
        return getDifficultyIfno(_m_iClickIndex).DifficultyName;
    }

    public void setEnable(bool _enable)
    {
        _m_bEnable = _enable;
    }


    protected override void _onSelectItem()
    {
        if (!_m_bEnable)
        {
            return;
        }

        if (null == _m_lAllDifficultyList)
        {
            return;
        }

        // Moves forward one level and wraps from the last to the first. With 4 entries the index
        // goes 0, 1, 2, 3, 0. The callback fires on every step, including the wrap.
        if (_m_iClickIndex == _m_lAllDifficultyList.Count - 1)
        {
            _m_iClickIndex = 0;
            if (null != ChangeDifficultyAction)
            {
                ChangeDifficultyAction(getDifficultyIfno(_m_iClickIndex));
            }
        }
        else
        {
            _m_iClickIndex++;
            if (null != ChangeDifficultyAction)
            {
                ChangeDifficultyAction(getDifficultyIfno(_m_iClickIndex));
            }
        }
    }

    /// <summary>
    /// 获得难度信息
    /// </summary>
    /// <param name="_index">难度索引</param>
    /// <returns></returns>
    private DifficultyInfo getDifficultyIfno(Int32 _index)
    {
        if (null == _m_lAllDifficultyList)
        {
            return null;
        }
        DifficultyInfo _info = null;
        for (Int32 i = 0; i < _m_lAllDifficultyList.Count; i++)
        {
            _info = _m_lAllDifficultyList[i] as DifficultyInfo;
            if (null == _info)
            {
                continue;
            }
            if (_info.Index == _index)
            {
                return _info;
            }
        }
        return null;
    }


}
