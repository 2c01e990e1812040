/*
 * Runs the GM console window on the top layer. Input lines pass commands to sendCommand, which
 * writes them to the log with a "> " prefix and sends them. A per-frame task, which exists only
 * while the window shows, compares the cheat manager's last result with the one last logged and
 * appends it when it changes. The log is one StringBuilder of lines joined by newlines; it
 * survives hide and show and is emptied by clear or discard.
 */
using System.Collections.Generic;
using System.Text;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 作弊控制台: the GM command console. Each command typed on an input line goes to the game server
/// and is written to the log, followed by the server's answer once it comes; help lists sample
/// commands, clear empties the log, close leaves the console scene.
/// </summary>
public class WCGGGUIWndCheat : _AWCGGGUIBasicWnd<WCGGGUIMonoCheat>
{
    private static WCGGGUIWndCheat _g_instance = new WCGGGUIWndCheat();
    public static WCGGGUIWndCheat instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndCheat();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// Help writes these into the log as text only; nothing sends them.
    /// </summary>
    private static readonly string[] _g_arrHelpCommands = new string[]
    {
        "player level 15",
        "player addgem 1000000",
        "player battle 0",
    };

    private List<WCGGGUIWndCheatInputItem> _m_lInputItemList = new List<WCGGGUIWndCheatInputItem>();
    private StringBuilder _m_sbLog = new StringBuilder();
    /// <summary>
    /// The result last written to the log, compared by reference in _checkResult.
    /// </summary>
    private string _m_sShownResult = null;
    private WCGMonoTaskFrameCall _m_ftFrameTask = null;

    protected WCGGGUIWndCheat() : base(EALUIWndLayer.TOP) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoCheat.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoCheat.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        // Taking the current result at show means any answer that arrived while the window was
        // hidden is never logged.
        _m_sShownResult = WCGSingleton<LANRARIACheatMgr>.instance.lastResult;
        // Drops any old task first, so two frame tasks never run at once.
        _discardFrameTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_checkResult);
        _refreshLog();
        if (_m_lInputItemList.Count > 0)
        {
            // The first input line gets the typing focus at every show.
            _m_lInputItemList[0].FocusOn();
        }
    }

    protected override void _onHideWnd()
    {
        _discardFrameTask();
    }

    protected override void _onReset()
    {
        for (int i = 0; i < _m_lInputItemList.Count; i++)
        {
            _m_lInputItemList[i].resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        _discardFrameTask();
        for (int i = 0; i < _m_lInputItemList.Count; i++)
        {
            _m_lInputItemList[i].discard();
        }
        _m_lInputItemList.Clear();
        _m_sbLog.Length = 0;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoInputItemList)
        {
            for (int i = 0; i < wnd.monoInputItemList.Count; i++)
            {
                if (null == wnd.monoInputItemList[i])
                {
                    continue;
                }
                _m_lInputItemList.Add(new WCGGGUIWndCheatInputItem(wnd.monoInputItemList[i]));
            }
        }
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);
        ALUGUICommon.combineBtnClick(wnd.btnHelp, _onClickHelp);
        ALUGUICommon.combineBtnClick(wnd.btnClear, _onClickClear);
    }

    /// <summary>
    /// Sends the command to the game server and logs it.
    /// </summary>
    public void sendCommand(string _command)
    {
        if (string.IsNullOrEmpty(_command))
        {
            return;
        }
        _appendLog("> " + _command);
        WCGSingleton<LANRARIACheatMgr>.instance.reqGmCommand(_command);
    }

    private void _checkResult()
    {
        string result = WCGSingleton<LANRARIACheatMgr>.instance.lastResult;
        // This compares references: a new answer string with the same text as the last one still
        // counts as new and is logged, while an unchanged reference is skipped every frame.
        if ((object)result == (object)_m_sShownResult)
        {
            return;
        }
        _m_sShownResult = result;
        _appendLog(result);
    }

    private void _appendLog(string _line)
    {
        // A newline goes only between lines, so the log never starts or ends with one.
        if (_m_sbLog.Length > 0)
        {
            _m_sbLog.Append('\n');
        }
        _m_sbLog.Append(_line);
        _refreshLog();
    }

    private void _refreshLog()
    {
        // _appendLog can run before the mono loads; the text is then kept and shown by the refresh
        // in _onShowWnd.
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtConsoleLog, _m_sbLog.ToString());
    }

    private void _discardFrameTask()
    {
        if (null != _m_ftFrameTask)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }

    private void _onClickHelp(GameObject _go)
    {
        for (int i = 0; i < _g_arrHelpCommands.Length; i++)
        {
            _appendLog(_g_arrHelpCommands[i]);
        }
    }

    private void _onClickClear(GameObject _go)
    {
        // Setting Length to 0 empties the builder; _m_sShownResult is kept, so the old result is
        // not logged again.
        _m_sbLog.Length = 0;
        _refreshLog();
    }

    private void _onClickClose(GameObject _go)
    {
        // Close leaves the whole cheat addition scene rather than hiding only this window.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCheat>.instance.quitScene();
    }
}
