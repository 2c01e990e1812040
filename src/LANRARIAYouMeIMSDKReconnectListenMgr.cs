using LitJson;
using UnityEngine;


/// <summary>
/// Reconnect listener. Both events are received and ignored.
/// </summary>
public class LANRARIAYouMeIMSDKReconnectListenMgr : WCGSingleton<LANRARIAYouMeIMSDKReconnectListenMgr>
{
	/**
      * 开始重连回调
      */
    public void OnStartReconnect()
    {
    }

    /**
     * 重连结果返回回调
     * @params result 重连结果返回
     * @参考 <重连整体流程 string >
     */
    public void OnRecvReconnectResult(YIMEngine.ReconnectResult result)
    {
    }
}
