/*
 * Unity component that cancels and reschedules local notifications through the SDK protocol
 * manager around app lifecycle events. Waking, pausing, resuming and quitting all clear every
 * pending notification first. Going to the background or quitting then rebuilds the current list
 * from WCGSDKAPILocalPushMgr and schedules each entry again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// WCG SDK接口封装 本地推送Mono接口
/// </summary>
public class WCGSDKAPILocalPushMono : MonoBehaviour {
    public static WCGSDKAPILocalPushMono instance {
        get {
            return _m_instance;
        }
    }
    private static WCGSDKAPILocalPushMono _m_instance = null;

    private void Awake() {
        // The first component to wake becomes the shared instance; later ones still run but do not
        // replace it.
        if (null == _m_instance) {
            _m_instance = this;
        }
        CleanAllNotification();
    }

    private void OnApplicationPause(bool paused) {
        // iOS后台运行推送消息 退出时直接关闭
        CleanAllNotification();
        if (paused) {
            OpenAllNotification();
        }
    }

    private void OnApplicationQuit() {
        // iOS后台运行推送消息 退出时直接关闭
        CleanAllNotification();
        OpenAllNotification();
    }

    private void _notificationMessage(WCGLocalPushObj _localPushData) {
        // 推送local消息
        WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqLocalPush(_localPushData);
    }

    public void CleanAllNotification() {
        // 清理所有推送
        WCGSingleton<WCGSDKMainId005ProtocolMgr>.instance.reqClearAllLocalPush();
    }

    public void OpenAllNotification() {
        // 开启所有本地推送通知
        List<WCGLocalPushObj> _needPushList = WCGSingleton<WCGSDKAPILocalPushMgr>.instance.GetAllNeedPushObjs();
        if (null == _needPushList) {
            return;
        }
        for (int i = 0; i < _needPushList.Count; ++i) {
            _notificationMessage(_needPushList[i]);
        }
    }
}
