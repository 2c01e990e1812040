/*
 * Static front for a broadcaster keyed by WinMsgType: callbacks register and unregister per type,
 * and sends reach them through the shared instance, which compares keys with WinMsgTypeComparer.
 * Sends swallow every exception so a failing send never reaches the caller; register and
 * unregister do not.
 */
using System.Collections.Generic;

public class WinMsg : BaseSend<WinMsgType, WinMsg> {

    protected override IEqualityComparer<WinMsgType> _createComparer()
    {
	    return new WinMsgTypeComparer();
    }

	/// <summary>异常保护,不强求消息发送必须成功</summary>
	public static void SendMsg(WinMsgType _type)
	{
	    try
	    {
			instance.BaseSendMsg(_type);
		}
		catch (System.Exception)
		{

		}
	}
	
	public static void SendMsg(WinMsgType _type, params object[] _objs)
	{
	    try
	    {
			instance.BaseSendMsg(_type, _objs);
		}
		catch (System.Exception)
		{

		}
	}
	
	public static void RegisterMsg(WinMsgType _type, BroadcastCallBack _callback)
	{
		instance.BaseRegisterMsg(_type, _callback);
	}
	
	public static void UnregisterMsg(WinMsgType _type, BroadcastCallBack _callback)
	{
		instance.BaseUnregisterMsg(_type, _callback);
	}
}
