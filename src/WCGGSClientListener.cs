/*
 * Keeps one live connection to the game server in a static slot and runs its whole lifecycle.
 * login and reLogin log out any current listener, build a new one and start its login; login also
 * resets WCGGSMsgDealer, while reLogin keeps it. sendMsg and sendMsgByLog record each message in
 * the dealer's send-back list before sending. Incoming bytes go to the unsafe dispatcher first,
 * then to the normal one, and the received count is then acknowledged to the server. Every failure
 * callback clears the slot and disables the instance; InitFail, Disconnect and, up to a limit,
 * ConnectFail then schedule a delayed retry, and after a relogin the step counters chain
 * reqBeforeGetPlayerInfo into the player-info request.
 */
using GarvaFen;
using UnityEngine;
using PelneVia;
using LitJson;
using System.Net.NetworkInformation;
using UnityEngine.UI;

public class WCGGSClientListener : _AALBasicClient
{
    /// <summary>
    /// The only listener the static send helpers use. login and reLogin set it and each failure
    /// callback clears it, so a sendMsg made while it is null is only recorded in the send-back
    /// list.
    /// </summary>
    private static WCGGSClientListener _g_instance;
    /// <summary>
    /// Set through setReloginKey and passed in place of the token when reLogin builds a new
    /// listener.
    /// </summary>
    private static string _g_reloginKey;
    /// <summary>
    /// Static so it survives replacing the instance. ConnectFail reads it to retry with the same
    /// kind of login: NORMAL goes through login, WITH_RELOGIN_KEY through reLogin.
    /// </summary>
    private static EClientGSLoginType _g_eLoginType;
    /// <summary>
    /// Per instance and only ever set to true, in LoginSuc. Disconnect enters the reconnecting
    /// scene only when the disconnecting instance had logged in.
    /// </summary>
    private bool _g_bLogined;
    private long uid;
    private string token;
    /// <summary>
    /// Cleared by every failure callback, so a dropped instance ignores any bytes still passed to
    /// receiveMes.
    /// </summary>
    private bool _m_bIsEnable;

    /// <summary>
    /// The client type goes to the base as its int value and the uid as a string, together with the
    /// JSON from WCGGame.initJsonData.
    /// </summary>
    protected WCGGSClientListener(string _connectIp, int _port, EClientGSLoginType _clientType, long _uid, string _token)
        : base(_connectIp, _port, (int)_clientType, _uid.ToString(), _token, WCGSingleton<WCGGame>.instance.initJsonData())
    {
        uid = _uid;
        token = _token;
        _m_bIsEnable = true;
    }

    public static WCGGSClientListener instance
    {
        get
        {
            return _g_instance;
        }
    }

    /// <summary>
    /// 直接发送消息
    /// </summary>
    /// <param name="_protocol"></param>
    public static void directSendMsg(_IALProtocolStructure _protocol)
    {
        // Unlike sendMsg, nothing is added to the send-back list, so this message is never among
        // those getNeedSendBackMsg returns. With no listener it is simply dropped.
        if (_g_instance == null)
            return;

        _g_instance.sendMes(_protocol);
    }

    public static void sendMsg(_IALProtocolStructure _protocol)
    {
        // Recorded before the null check, so a message sent while no listener exists is still kept
        // for getNeedSendBackMsg.
        WCGGSMsgDealer.instance.addSendBackMsg(_protocol);

        if (_g_instance == null)
            return;

        _g_instance.sendMes(_protocol);
    }

    /// <summary>
    /// Same as sendMsg, except that the instance's sendMesByLog may print the message before
    /// sending it.
    /// </summary>
    public static void sendMsgByLog(_IALProtocolStructure _protocol)
    {
        WCGGSMsgDealer.instance.addSendBackMsg(_protocol);

        if (_g_instance == null)
            return;

        _g_instance.sendMesByLog(_protocol);
    }

    internal static void setReloginKey(string _key)
    {
        _g_reloginKey = _key;
    }

    /// <summary>
    /// The order matters. The old listener is logged out first, then the new one is created and the
    /// dealer reset, so the send-back list and received count start from zero before the new login
    /// begins.
    /// </summary>
    public static void login(string _connectIp, int _port, long _uid, string _token)
    {
        if (null != _g_instance)
        {
            _g_instance.logout();
            _g_instance = null;
        }

        _g_eLoginType = EClientGSLoginType.NORMAL;

        _g_instance = new WCGGSClientListener(_connectIp, _port, _g_eLoginType, _uid, _token);
        WCGGSMsgDealer.resetMsgDealer();
        _g_instance.login();
    }

    /// <summary>
    /// An instance method, yet it replaces the static listener. IP, port and UID are read from this
    /// instance before the new one is built, and the relogin key stands in for the token.
    /// WCGGSMsgDealer is not reset, so its queued messages and received count carry over.
    /// </summary>
    public void reLogin()
    {
        if (null != _g_instance)
        {
            _g_instance.logout();
            _g_instance = null;
        }

        _g_eLoginType = EClientGSLoginType.WITH_RELOGIN_KEY;

        _g_instance = new WCGGSClientListener(getConnectIP(), getConnectPort(), _g_eLoginType, UID, ReloginKey);
        _g_instance.login();
        // The shared static counter is reset to a single step. When that step is done,
        // reqBeforeGetPlayerInfo runs on the new listener, not on this one.
        loginStepCounter.resetAll();
        loginStepCounter.chgTotalStepCount(1); //只进入游戏服
        loginStepCounter.regAllDoneDelegate(_g_instance.reqBeforeGetPlayerInfo);
    }

    public static ALStepCounter loginStepCounter
    {
        get
        {
            return _g_scLoginStepCounter;
        }
    }

    public static ALStepCounter reqBeforePlayerInfoStepCounter
    {
        get
        {
            return _m_scReqBeforePlayerInfoStepCounter;
        }
    }

    public static ALStepCounter reqPlayerInfoStepCounter
    {
        get
        {
            return _m_scReqPlayerInfoStepCounter;
        }
    }

    public long UID
    {
        get
        {
            return uid;
        }
    }

    public string Token
    {
        get
        {
            return token;
        }
    }

    public static string ReloginKey
    {
        get
        {
            return _g_reloginKey;
        }
    }

    public override void receiveMes(byte[] _msg)
    {
        if (!_m_bIsEnable)
            return;

        // Messages the unsafe dispatcher handles return here, so they are neither counted nor
        // acknowledged.
        if (WCGSingleton<WCGGSUnsafeProtocolDispather>.instance.DealProtocol(this, _msg))
            return;

        // Counting before dispatch means the acknowledgement sent afterwards includes this
        // message: the third counted message is acknowledged with 3.
        WCGGSMsgDealer.instance.addReceivedMsgCount();
        WCGSingleton<WCGGSProtocolDispather>.instance.DealProtocol(this, _msg);

        //通知服务器收到消息
        sendMes(WCGGSWriter_001_BasicOp.make_021_ReceivedMsg(WCGGSMsgDealer.instance.getReceivedMsgCount()));
    }

    /// <summary>
    /// 初始化失败
    /// </summary>
    override public void InitFail()
    {
        _g_instance = null;
        _m_bIsEnable = false;

        // Always retries a normal login with a delay argument of 3. There is no limit, and
        // _g_tryLoginCount is not touched.
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() => { login(getConnectIP(), getConnectPort(), UID, Token); }), 3);
    }

    /// <summary>
    /// 连接失败
    /// </summary>
    public override void ConnectFail()
    {
        _g_instance = null;
        _m_bIsEnable = false;

        // Only LoginSuc resets _g_tryLoginCount, so a run of failures gets ten retries. Counts 0
        // to 9 each schedule one, and the eleventh failure, at 10, falls through to the dialog.
        if (_g_tryLoginCount < 10)
        {
            _g_tryLoginCount++;
            if (_g_eLoginType == EClientGSLoginType.NORMAL)
            {
                ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() => { login(getConnectIP(), getConnectPort(), UID, Token); }), 3);
            }
            else
            {
                ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() => { reLogin(); }), 3);
            }
        }
        else
        {
            // Here it gives up: the reconnecting scene is closed if open, and the dialog's confirm
            // button hands recovery to WCGGame.relogin.
            if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReconnecting>.instance.isEntered)
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReconnecting>.instance.quitScene();

            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*reconnect_tip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("$*confirm"), () => { WCGSingleton<WCGGame>.instance.relogin(); });
        }
    }

    /// <summary>
    /// 登陆失败
    /// </summary>
    override public void LoginFail()
    {
        // Unlike ConnectFail, no automatic retry is scheduled; the player only gets the dialog.
        _g_instance = null;
        _m_bIsEnable = false;

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReconnecting>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReconnecting>.instance.quitScene();

        WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*reloginfail_tip"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("$*confirm"), () => { WCGSingleton<WCGGame>.instance.relogin(); });
    }

    /// <summary>
    /// 连接断开
    /// </summary>
    override public void Disconnect(DisconnectReason _reason)
    {
        _g_instance = null;
        _m_bIsEnable = false;

        // A listener that never logged in shows no reconnecting scene. The relogin below is
        // scheduled either way and ignores _g_tryLoginCount.
        if (_g_bLogined && !_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReconnecting>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReconnecting>.instance.enterScene();

        //断开连接需要自动重连
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() => { reLogin(); }), 3);
    }

    /// <summary>
    /// 登陆成功
    /// </summary>
    override public void LoginSuc(string _customRetMsg)
    {
        _m_bIsEnable = true;

        // Clearing the retry count gives the next run of connection failures its full ten retries.
        _g_tryLoginCount = 0;

        if (!_g_bLogined)
        {
            _g_bLogined = true;
        }

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReconnecting>.instance.isEntered)
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReconnecting>.instance.quitScene();

        //如果时间轴出错调过来的战斗服重连，则需要自动切回战斗
        if (_AWCGGStageBattle.instance != null && _AWCGGStageBattle.instance.BattleMgr.isBattleStart)
        {
            _AWCGGStageBattle.instance.onTimeLineError();
        }
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="_mes"></param>
    public void sendMesByLog(_IALProtocolStructure _mes)
    {
        // Printing depends on a game setting, and the pairs main 1/sub 2 and main 10/sub 6 are
        // never printed. The message is sent whether it is printed or not.
        if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.printProtocol)
        {
            if (!(_mes.getMainOrder() == 1 && _mes.getSubOrder() == 2))
            {
                if (!(_mes.getMainOrder() == 10 && _mes.getSubOrder() == 6))
                {
                    WCGCommon.NetSend(string.Format("<color=red>C -> S: {0} ; </color> {1}", _mes.GetType().Name, WCGCommon.GetInfoPropertys(_mes, null)));
                }
            }
        }

        sendMes(_mes);
    }

    /// <summary>
    /// 初始化连接
    /// </summary>
    /// <returns></returns>
    override protected bool _onInitConnection()
    {
        // Reports initialisation as successful without doing any extra work.
        return true;
    }

    internal static void onLocalResLoadOver()
    {
        _g_bLocalResLoadOver = true;

        // Asks the common font to build glyphs for the configured initial text, but only if the
        // font is set.
        if (null != WCGSingleton<WCGGame>.instance.commonFont)
        {
            WCGSingleton<WCGGame>.instance.commonFont.RequestCharactersInTexture(WCGGameCommonInfo.instance.obj.initFontTextStr);
        }
    }

    public static bool IsLocalResLoadOver
    {
        get
        {
            return _g_bLocalResLoadOver;
        }
    }

    /// <summary>
    /// reqPlayerInfo is registered to run once eight steps are marked done. The two remark-system
    /// callbacks below each mark one, so the other six come from other completions.
    /// </summary>
    public void reqBeforeGetPlayerInfo()
    {
        reqBeforePlayerInfoStepCounter.resetAll();
        reqBeforePlayerInfoStepCounter.chgTotalStepCount(8);
        reqBeforePlayerInfoStepCounter.regAllDoneDelegate(WCGSingleton<WCGPlayerMgr>.instance.reqPlayerInfo); //只有全部初始化完成之后才回调
        sendMsgByLog(WCGGSWriter_006_MaiOp.make_001_ReqMailList());
        sendMsgByLog(WCGGSWriter_003_PlayerOp.make_006_ReqQueryLineups());
        WCGSingleton<WCGRemarkSysMgr>.instance.init(EWCGClientDataType.OUT_COMBAT_TUTORIAL, _onOutCTutorialInited);
        WCGSingleton<WCGRemarkSysMgr>.instance.init(EWCGClientDataType.PVE_NEW_CHAPTER_LOCK_CLICK, _onPveNewChapterInited);  //pve 新章节
        sendMsgByLog(WCGGSWriter_003_PlayerOp.make_023_ReqDailyLadderGradeReward());
        sendMsgByLog(WCGGSWriter_003_PlayerOp.make_025_ReqDailyMatchFirstWinLvlReward());
        sendMsgByLog(WCGGSWriter_018_SummonOp.make_001_ReqSummonList());
        WCGSingleton<WCGPlayerBuffMgr>.instance.reqBuff();//请求玩家buff
    }

    protected void _onOutCTutorialInited()
    {
        reqBeforePlayerInfoStepCounter.addDoneStepCount();
    }

    protected void _onPveNewChapterInited()
    {
        reqBeforePlayerInfoStepCounter.addDoneStepCount();
    }

    /// <summary>
    /// Static, so the count survives the instance being replaced on each retry.
    /// </summary>
    static int _g_tryLoginCount = 0;

    static bool _g_bLocalResLoadOver = false;

    /// <summary>
    /// Static and created once, so every listener shares the same three counters.
    /// </summary>
    private static ALStepCounter _g_scLoginStepCounter = new ALStepCounter();
    private static ALStepCounter _m_scReqBeforePlayerInfoStepCounter = new ALStepCounter();
    private static ALStepCounter _m_scReqPlayerInfoStepCounter = new ALStepCounter();
};
