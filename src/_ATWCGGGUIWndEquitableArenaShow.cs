using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// An equitable arena as the arena list rows and the detail panel show it: its picture, name and
/// description, win count, the rewards gained, and the countdown to the next free try; the next
/// win's reward grid is made here and filled by the subclass, which hands over its view's parts
/// and shows the rest.
/// </summary>
public abstract class _ATWCGGGUIWndEquitableArenaShow<_T_MONO> : _AWCCGGGUIBasicSubWnd<_T_MONO> where _T_MONO : _AALBasicUIWndMono
{
    protected WCGEquitableArenaInfo _m_iInfo;
    protected WCGGGUIWndCommonItemGrid _m_wNextWinRewardGrid;
    private WCGGuiWndTexture _m_wImage;
    private WCGGGUIWndCommonItemGrid _m_wAlreadyHaveRewardGrid;
    private WCGEquitableArenaCountDown _m_cCountDown;

    protected _ATWCGGGUIWndEquitableArenaShow(_T_MONO _wnd) : base(_wnd)
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
        if (_m_cCountDown != null)
        {
            _m_cCountDown.stop();
        }
    }

    protected override void _onReset()
    {
        if (_m_wImage != null) _m_wImage.discardTexture();
        if (_m_wNextWinRewardGrid != null) _m_wNextWinRewardGrid.resetWnd();
        if (_m_wAlreadyHaveRewardGrid != null) _m_wAlreadyHaveRewardGrid.resetWnd();
        _m_iInfo = null;
    }

    protected override void _onDiscard()
    {
        if (_m_cCountDown != null) _m_cCountDown.stop();
        _m_cCountDown = null;
        if (_m_wImage != null) _m_wImage.discard();
        _m_wImage = null;
        if (_m_wNextWinRewardGrid != null) _m_wNextWinRewardGrid.discard();
        _m_wNextWinRewardGrid = null;
        if (_m_wAlreadyHaveRewardGrid != null) _m_wAlreadyHaveRewardGrid.discard();
        _m_wAlreadyHaveRewardGrid = null;
        _m_iInfo = null;
    }

    /// <summary>
    /// Makes the shared parts from the view's (each only when there); _onCountDownDone runs when a
    /// free try comes back.
    /// </summary>
    protected void _initArenaParts(RawImage _image, WCGGGUIMonoCommonItemGrid _nextWinRewardGridMono, WCGGGUIMonoCommonItemGrid _alreadyHaveRewardGridMono,
        Text _countDownText, List<GameObject> _countDownShowList, System.Action _onCountDownDone)
    {
        if (_image != null) _m_wImage = new WCGGuiWndTexture(_image);
        if (_nextWinRewardGridMono != null) _m_wNextWinRewardGrid = new WCGGGUIWndCommonItemGrid(_nextWinRewardGridMono);
        if (_alreadyHaveRewardGridMono != null) _m_wAlreadyHaveRewardGrid = new WCGGGUIWndCommonItemGrid(_alreadyHaveRewardGridMono);
        _m_cCountDown = new WCGEquitableArenaCountDown(_countDownText, _countDownShowList, _onCountDownDone);
    }

    /// <summary>
    /// Shows the shared parts of _m_iInfo in them and the given labels, then starts the countdown.
    /// </summary>
    protected void _showArena(Text _nameText, Text _descText, Text _winNumText, Text _winNumScaleText)
    {
        if (_m_wImage != null)
        {
            _m_wImage.setTexture(_m_iInfo.ImageIndex);
            _m_wImage.showWnd();
        }
        ALUGUICommon.setLabelTxt(_nameText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_iInfo.Name));
        ALUGUICommon.setLabelTxt(_descText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_iInfo.Desc));

        ALUGUICommon.setLabelTxt(_winNumText, _m_iInfo.CurWinNum);
        ALUGUICommon.setLabelTxt(_winNumScaleText, string.Format("{0}/{1}", _m_iInfo.CurWinNum, _m_iInfo.TargetWinNum));

        if (_m_wAlreadyHaveRewardGrid != null)
        {
            if (_m_iInfo.AlreadyGetRewardList != null)
            {
                _m_wAlreadyHaveRewardGrid.setItemList(true, null, _m_iInfo.AlreadyGetRewardList.ToArray());
            }
            else
            {
                _m_wAlreadyHaveRewardGrid.hideWnd();
            }
        }

        if (_m_cCountDown != null)
        {
            _m_cCountDown.start(_m_iInfo);
        }
    }
}
