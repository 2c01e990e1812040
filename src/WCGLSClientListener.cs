/*
 * Wraps the base network client as a single static login-server connection. The static login
 * method logs out and replaces any existing connection, then starts a new one, and received bytes
 * go to the WCGLSProtocolDispather singleton. Each failure callback drops the static instance and
 * then retries after one second, shows a dialog, or sends the player back to the account input
 * view. On success the account and its token are stored and basic info is requested.
 */
using UnityEngine;

using GarvaFen;
using System.Timers;

public class WCGLSClientListener : GarvaFen._AALBasicClient
{
    /// <summary>
    /// Counts consecutive InitFail and ConnectFail calls toward the limit of three; it is static so
    /// it outlives each replaced instance.
    /// </summary>
    private static int _m_iReconnectTime = 0;

    private static WCGLSClientListener _g_instance;
    public static WCGLSClientListener instance
    {
        get { return _g_instance; }
    }

    /// <summary>
    /// Does nothing when no connection exists, such as after a failure has cleared the instance.
    /// </summary>
    public static void sendMsg(PelneVia._IALProtocolStructure _protocol)
    {
        if (_g_instance == null)
        {
            return;
        }
        _g_instance.sendMes(_protocol);
    }

    public static void sendMsgByLog(PelneVia._IALProtocolStructure _protocol)
    {
        if (_g_instance == null)
        {
            return;
        }
        _g_instance.sendMesByLog(_protocol);

    }

    public static void login(string _connectIp, int _port, int _clientType, string _userName, string _password, string _customMsg)
    {
        // Logs out the old connection before replacing it.
        if (_g_instance != null)
        {
            _g_instance.logout();
            _g_instance = null;
        }
        _g_instance = new WCGLSClientListener(_connectIp, _port, _clientType, _userName, _password, _customMsg);
        _g_instance.login();
    }

    protected WCGLSClientListener(string _connectIp, int _port, int _clientType, string _userName, string _password, string _customMsg)
        : base(_connectIp, _port, _clientType, _userName, _password, _customMsg)
    {
    }

    public override void receiveMes(byte[] _mes)
    {
        WCGSingleton<WCGLSProtocolDispather>.instance.DealProtocol(this, _mes);
    }

    public override void InitFail()
    {
        _g_instance = null;
        _m_iReconnectTime++;
        // The first failure makes the count 1 and the second makes it 2, and each schedules a
        // login one second later; the third makes it 3, resets it to 0 and shows a dialog whose
        // confirm button schedules the same login.
        if (_m_iReconnectTime < 3)
        {
            UnityEngine.Debug.LogError("初始化连接失败，1秒后重试登录！");
            // The retry reads address, port, type and credentials from this failed instance,
            // because the static one is already null.
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate() { login(getConnectIP(), getConnectPort(), getClientType(),
                getUserName(), getUserPassword(), getCustomMsg()); }), 1.0f);
            return;
        }
        _m_iReconnectTime = 0;
        WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*initializefail_tip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("$*confirm"),
            delegate() { ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate() { login(getConnectIP(), getConnectPort(), getClientType(),
                getUserName(), getUserPassword(), getCustomMsg()); }), 1.0f); });
    }

    public override void ConnectFail()
    {
        _g_instance = null;
        _m_iReconnectTime++;
        if (_m_iReconnectTime < 3)
        {
            UnityEngine.Debug.LogError("连接服务器失败，1秒后重试登录！, ip: " + getConnectIP() + "\tport: " + getConnectPort() + "\tuser: " + getUserName());
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate() { login(getConnectIP(), getConnectPort(), getClientType(),
                getUserName(), getUserPassword(), getCustomMsg()); }), 1.0f);
            return;
        }
        _m_iReconnectTime = 0;
        // After the third failure, confirming returns to the login scene and, once it is set up,
        // hides the loading overlay and opens the account input view.
        WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*connectfail_tip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("$*confirm"),
            delegate() { _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.enterScene(); _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.regInitDelegate(delegate() { endLoginWait();
                                                                                                                                                                 _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.enterView(UEWCGUISceneLoginViewEnum.INPUT_ACCOUNT); }); });
    }

    public override void LoginFail()
    {
        // Clears the saved login token; this path does not touch the retry count.
        WCGLoginTokenSetting.instance.ClearSettinInfo();
        _g_instance = null;
        // Client types 5 and 6 get the server-closed message, all others the wrong-username
        // message, and both return to account input.
        if (getClientType() == 5 || getClientType() == 6)
        {
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*sever_still_close"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("$*confirm"),
            delegate() { _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.enterScene(); _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.regInitDelegate(delegate() { endLoginWait();
                                                                                                                                                          _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.enterView(UEWCGUISceneLoginViewEnum.INPUT_ACCOUNT); }); });
        }
        else
        {
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*wrongusername_tip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("$*confirm"),
            delegate() { _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.enterScene(); _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.regInitDelegate(delegate() { endLoginWait();
                                                                                                                                                          _ATWCGBasicUIScene<WCGPUISceneLogin>.instance.enterView(UEWCGUISceneLoginViewEnum.INPUT_ACCOUNT); }); });
        }

    }
    public override void Disconnect(DisconnectReason _reason)
    {
        _g_instance = null;
        // A disconnect is not counted; confirming the dialog reconnects after one second with the
        // same details.
        WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*disconnect_tip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("$*confirm"), delegate() { ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(delegate() { login(getConnectIP(), getConnectPort(), getClientType(),
                getUserName(), getUserPassword(), getCustomMsg()); }), 1.0f); });
    }

    public override void LoginSuc(string _customRetMsg)
    {
        // Moves the loading bar to 0.8 before the basic-info request goes out.
        setLoginWaitText(0.8f, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*signin_success_tip"));
        Debug.Log("LS Server Login Suc! code: " + _customRetMsg);
        // Saves the account and marks it current only after the server accepts it, then stores the
        // returned message as its token.
        WCGSingleton<LANRARIAAccountMgr>.instance.RecordUser(getUserName(), getUserPassword(), getCustomMsg());
        WCGSingleton<LANRARIAAccountMgr>.instance.setCurUseUser(getUserName());
        WCGLoginTokenSetting.instance.SaveLoginToken(getUserName(), _customRetMsg);

        //发起基础信息拉取协议
        sendMesByLog(WCGLSWriter_001_LoginOp.make_001_001_ReqBasicInfo());
    }

    public void sendMesByLog(PelneVia._IALProtocolStructure _mes)
    {
        // Logs the protocol's type and properties only when printProtocol is on in the game
        // settings; the message is sent either way.
        if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.printProtocol)
        {
            WCGCommon.NetSend(string.Format("<color=red>S -> C: {0} ; </color> {1}", _mes.GetType().Name, WCGCommon.GetInfoPropertys(_mes)));
        }

        this.sendMes(_mes);
    }

    protected override bool _onInitConnection()
    {
        // Reports connection setup as succeeded without doing any extra work.
        return true;
    }

    // suspend operation.
    public static void startLoginWait()
    {
        // Shows the loading overlay, which setLoginWaitText updates and endLoginWait closes.
        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.enterScene();
    }
    public static void setLoginWaitText(float _process, string _showText)
    {
        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.setProcess(_process, _showText);
    }
    public static void endLoginWait()
    {
        _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.quitScene();
    }
}
