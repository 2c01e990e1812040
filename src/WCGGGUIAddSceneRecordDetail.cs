/*
 * Shows a battle record's opponent details in the two-versus-two detail window. The record is
 * stored, the window is loaded on entry, and both the show and the detail fill happen once the
 * scene is inited. Later showScene calls while entered refresh the window at once. Quitting
 * discards the window.
 */
using System;

public class WCGGGUIAddSceneRecordDetail : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRecordDetail>
{
    /// <summary>
    /// Set by showScene before entering, so _onSceneInited can fill the window once it has loaded.
    /// </summary>
    BattleRecordInfo _m_RecordInfo;
    protected override void _onEnterScene()
    {
        WCGGGUIWndTwoToTwoOpponentDetail.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndTwoToTwoOpponentDetail.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndTwoToTwoOpponentDetail.instance.showWnd();
        WCGGGUIWndTwoToTwoOpponentDetail.instance.setDetail(_m_RecordInfo);
    }

    public void hideScene(Action _delegate)
    {
        if (!isEntered)
        {
            if (_delegate != null)
            {
                _delegate();
            }
            return;
        }
        // The callback is handed to the window's hide here, whereas the not-entered path runs it
        // immediately. The scene stays entered.
        WCGGGUIWndTwoToTwoOpponentDetail.instance.hideWnd(_delegate);
    }

    public void showScene(BattleRecordInfo _recordInfo)
    {
        _m_RecordInfo = _recordInfo;
        if (!isEntered)
        {
            enterScene();
        }
        else
        {
            WCGGGUIWndTwoToTwoOpponentDetail.instance.showWnd();
            WCGGGUIWndTwoToTwoOpponentDetail.instance.setDetail(_m_RecordInfo);
        }
    }

}
