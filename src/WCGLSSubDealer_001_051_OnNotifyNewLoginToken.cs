/*
 * Handles a new login token from the login server by queuing WCGLSClientListener.LoginSuc as a
 * mono task with the token, instead of calling it directly inside this handler.
 */
using WCGLS2GC.p001_BasicOp;
using PelneVia;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 通知有新登陆token值 
/// </summary>
public class WCGLSSubDealer_001_051_OnNotifyNewLoginToken : WCGSubDealer<WCGLS2GC_001_051_OnNotifyNewLoginToken>
{
	public WCGLSSubDealer_001_051_OnNotifyNewLoginToken()
	{}

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, WCGLS2GC_001_051_OnNotifyNewLoginToken _msg)
    {
        //主线程处理login
        ALMonoTaskMgr.instance.addMonoTask(new ALBasicClientOBjDelegateMonoTask<string>(WCGLSClientListener.instance.LoginSuc,_msg.getToken()));
    }
}
