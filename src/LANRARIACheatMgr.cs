using UnityEngine;

/// <summary>
/// GM commands for testing: sends a command line to the game server, and logs the result it
/// answers and keeps it for the cheat window.
/// </summary>
public class LANRARIACheatMgr
{
    private string _m_sLastResult = string.Empty;

    public string lastResult
    {
        get { return _m_sLastResult; }
    }

    /// <summary>
    /// Sends _command as is, e.g. "player level 15".
    /// </summary>
    public void reqGmCommand(string _command)
    {
        if (string.IsNullOrEmpty(_command))
        {
            return;
        }

        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_005_ReqGmCommand(_command));
    }

    public void onReqGmCommand(string _result)
    {
        _m_sLastResult = _result ?? string.Empty;
        Debug.Log("GM command result: " + _m_sLastResult);
    }
}
