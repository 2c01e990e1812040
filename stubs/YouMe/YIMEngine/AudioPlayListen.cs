// Stand-in for YouMe's IM SDK (YIMEngine.AudioPlayListen): told when a clip has played and what
// state the microphone is in. The SDK's own listener and its status type, AudioPlayListen and
// AudioDeviceStatus, are in the game's src/YIMEngine/YIMTypes.cs; that AudioPlayListen is this
// one for its AudioDeviceStatus, so the game's file is built once, in the game.
namespace YIMEngine
{
    public interface AudioPlayListen<TDeviceStatus>
    {
        void OnPlayCompletion(ErrorCode errorcode, string path);
        void OnGetMicrophoneStatus(TDeviceStatus status);
    }
}
