using UnityEngine;

/// <summary>
/// Receives playback and microphone events from the SDK and passes them to WCGYouMeIMSDKMgr.
/// </summary>
public class WCGYouMeIMSDKAudioPlayListenMgr : WCGSingleton<WCGYouMeIMSDKAudioPlayListenMgr> {
    public WCGYouMeIMSDKAudioPlayListenMgr() {
    }

    public void OnPlayCompletion(YIMEngine.ErrorCode errorcode, string path) {
    }

    /// <summary>
    /// Completes requests made through reqGetMicrophoneStatus.
    /// </summary>
    public void OnGetMicrophoneStatus(YIMEngine.AudioDeviceStatus status) {
        WCGSingleton<WCGYouMeIMSDKMgr>.instance.retGetMicrophoneStatus(status);
    }
}
