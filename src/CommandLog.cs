/*
 * Wraps a command as a log entry whose timeline comes from the command itself and whose text is
 * built from the command's ToString.
 */
using UnityEngine;

#region Log

public class CommandLog : BattleLog
{
    #region Members

    private _ABasicCommand _m_cCommand;

    #endregion

    #region LifeCycles

    /// <summary>
    /// Reads _command.Timeline in the base call, so a null command throws before the field is ever
    /// set.
    /// </summary>
    public CommandLog(_ABasicCommand _command) : base(_command.Timeline)
    {
        _m_cCommand = _command;
    }

    public static void AddLog(_ABasicCommand _command)
    {
        if (
            !WCGSingleton<WCGGame>
                 .instance
                 .mainCamera
                 .wcgGameSetting
                 .showDebug)
            return;
        if (_command is ClientOpSucCommand)
            return;
    }

    public override string GetLog()
    {
        string _ret = "执行时间轴事件:" + _m_cCommand.ToString();
        return _ret;
    }

    #endregion
}

#endregion
