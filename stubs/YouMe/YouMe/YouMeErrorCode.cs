// Stand-in for YouMe's talk SDK (YouMe.YouMeErrorCode): the result of a talk call.
namespace YouMe
{
    public enum YouMeErrorCode
    {
        YOUME_SUCCESS = 0,
        // An argument is empty.
        YOUME_ERROR_INVALID_PARAM = -2,
        // Not initialised, or initialised already.
        YOUME_ERROR_WRONG_STATE = -3,
        // Leaving a channel that was not joined.
        YOUME_ERROR_CHANNEL_NOT_EXIST = -6,
    }
}
