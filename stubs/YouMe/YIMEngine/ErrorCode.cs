// Stand-in for YouMe's IM SDK (YIMEngine.ErrorCode): the result of an IM call, given back by the
// call itself and in the listeners' callbacks.
namespace YIMEngine
{
    public enum ErrorCode
    {
        Success = 0,
        // Init has not been called yet.
        NotInit,
        // The call needs a logged-in user.
        NotLogin,
        // Login while this user is logged in already.
        AlreadyLogin,
        // An argument is empty or out of range.
        ParamInvalid,
        // The service knows no user of that id.
        UserNotExist,
        // A file to play or download isn't there.
        FileNotExist,
        // A speech recording is running already.
        PTT_IsRecording,
        // Stop or cancel with no speech recording running.
        PTT_NotStartRecord,
        // Playback was stopped before the clip's end.
        PTT_PlayStopped,
    }
}
