/*
 * Handles the basic-info reply by storing the UID and then at once asking the login server to
 * enter the game.
 */
using WCGLS2GC.p001_BasicOp;
using PelneVia;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 返回基础信息
/// </summary>
public class WCGLSSubDealer_001_001_RetBasicInfo : WCGSubDealer<WCGLS2GC_001_001_RetBasicInfo>
{
	public WCGLSSubDealer_001_001_RetBasicInfo()
	{}
    
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, WCGLS2GC_001_001_RetBasicInfo _msg)
    {
        Debug.Log("user id: " + _msg.getUid());
        // The UID must be stored before enter-game is sent, because the enter-game reply handler
        // reads it back for its log and for the gate login.
        WCGSingleton<LANRARIAAccountMgr>.instance.UID = _msg.getUid();

        //进入游戏
        WCGLSClientListener.sendMsgByLog(WCGLSWriter_001_LoginOp.make_001_002_EnterGame());
        
	}
}
