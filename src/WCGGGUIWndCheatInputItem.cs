using GarvaFen;
using UnityEngine;

/// <summary>
/// One command line of the cheat console: the send button hands the typed command to the console
/// window and empties the line.
/// </summary>
public class WCGGGUIWndCheatInputItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCheatInputItem>
{
    public WCGGGUIWndCheatInputItem(WCGGGUIMonoCheatInputItem _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        ALUGUICommon.setLabelTxt(wnd.inputCommond, string.Empty);
    }

    protected override void _onDiscard() { }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.combineBtnClick(wnd.btnSend, _onClickSend);
    }

    /// <summary>
    /// Puts the typing focus on the line.
    /// </summary>
    public void FocusOn()
    {
        if (null == wnd || null == wnd.inputCommond)
        {
            return;
        }
        wnd.inputCommond.ActivateInputField();
    }

    private void _onClickSend(GameObject _go)
    {
        if (null == wnd || null == wnd.inputCommond)
        {
            return;
        }
        string command = wnd.inputCommond.text;
        if (string.IsNullOrEmpty(command) || string.IsNullOrEmpty(command.Trim()))
        {
            return;
        }
        WCGGGUIWndCheat.instance.sendCommand(command.Trim());
        ALUGUICommon.setLabelTxt(wnd.inputCommond, string.Empty);
    }
}
