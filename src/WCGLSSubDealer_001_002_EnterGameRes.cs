/*
 * On a successful enter-game reply, closes the login-server connection, connects to the gate
 * server that the reply names, and arms two step counters whose completion callbacks drive the
 * rest of startup. The connect counter expects one step and then calls _onConnectDone, which asks
 * the gate for pre-player-info data. The player-info counter expects nine steps and then calls
 * _aftInitedData, which closes loading, refreshes activity and unlock state, builds the game UI
 * and queues the startup notice. A failed reply only logs an error.
 */
using WCGLS2GC.p001_BasicOp;
using PelneVia;
using GarvaFen;
using UnityEngine;

/// <summary>
///  返回进入游戏结果
/// </summary>
public class WCGLSSubDealer_001_002_EnterGameRes : WCGSubDealer<WCGLS2GC_001_002_EnterGameRes>
{
	public WCGLSSubDealer_001_002_EnterGameRes()
	{}

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, WCGLS2GC_001_002_EnterGameRes _msg)
	{
        // A false result returns before anything is torn down, so the login-server connection is
        // left as it was.
        if (!_msg.getRes())
        {
            Debug.LogError("Get Gate Server Error!");
            return;
        }

        Debug.Log("Get Uid: " + WCGSingleton<LANRARIAAccountMgr>.instance.UID +
            " ServerIp: " + _msg.getGateServerIp() + " ServerPort: " + _msg.getGateServerPort());
                
        //收集错误log信息 用于渠道收集
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.LOGIN_GAMESERVER_SUC, string.Empty, true, false);

        //断开旧网关，并连接新网关
        WCGLSClientListener.endLoginWait();
        WCGLSClientListener.instance.logout();

        // The order is reset, then a total of one, then the callback, so _onConnectDone waits for
        // a single counted step.
        WCGGSClientListener.loginStepCounter.resetStepInfo();
        WCGGSClientListener.loginStepCounter.chgTotalStepCount(1);
        WCGGSClientListener.loginStepCounter.regAllDoneDelegate(_onConnectDone);

        //连接到网关
        WCGGSClientListener.login(_msg.getGateServerIp(), _msg.getGateServerPort(),
            WCGSingleton<LANRARIAAccountMgr>.instance.UID, _msg.getCheckCode());

        WCGSingleton<WCGStartUpAdMgr>.instance.init();
        
        // This counter uses resetAll instead of resetStepInfo and is armed after the gate login
        // starts; _aftInitedData runs only after nine steps.
        WCGGSClientListener.reqPlayerInfoStepCounter.resetAll();
        WCGGSClientListener.reqPlayerInfoStepCounter.chgTotalStepCount(9);
        WCGGSClientListener.reqPlayerInfoStepCounter.regAllDoneDelegate(_aftInitedData);
	}

    //连接完成
    protected void _onConnectDone()
    {
        // Runs when the one-step connect counter completes.
        WCGGSClientListener.instance.reqBeforeGetPlayerInfo();
    }


    /// <summary>
    /// 获取完数据 状态列表 设置完引导位置相关
    /// </summary>
    protected void _aftInitedData()
    {
        //退出loading
        if (_ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.isEntered)
        {
            // Loading is quit only while it is entered, so an un-entered loading scene is left
            // alone.
            _ATWCGBasicAdditionUIScene<WCGPUIAddSceneLoading>.instance.quitScene();
        }

        WCGSingleton<WCGActivityMgr>.instance.refreshAll();
        WCGSingleton<WCGUnlockFuncMgr>.instance.updateUnlockState();

        WCGSingleton<WCGGame>.instance.loginGameInitUINode();

        //开始公告
        WCGSingleton<WCGUINoticeMgr>.instance.addDealer(new WCGNoticeDealer_StartUp());
    }
}
