using UnityEngine;

/// <summary>
/// Receives playback and microphone events from the SDK and passes them to LANRARIAYouMeIMSDKMgr.
/// </summary>
public class WCGYouMeIMSDKAudioPlayListenMgr : WCGSingleton<WCGYouMeIMSDKAudioPlayListenMgr> {
    public WCGYouMeIMSDKAudioPlayListenMgr() {
    }

    /// <summary>
    /// Completes requests made through reqStartPlayAudio.
    /// </summary>
    public void OnPlayCompletion(YIMEngine.ErrorCode errorcode, string path) {
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.retStartPlayAudio(errorcode == YIMEngine.ErrorCode.Success, path);
    }

    /// <summary>
    /// Completes requests made through reqGetMicrophoneStatus.
    /// </summary>
    public void OnGetMicrophoneStatus(YIMEngine.AudioDeviceStatus status) {
        WCGSingleton<LANRARIAYouMeIMSDKMgr>.instance.retGetMicrophoneStatus(status);
    }
}
