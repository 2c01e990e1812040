// Stand-in for YouMe's talk SDK (YouMe.YouMeEvent): the events the SDK tells the game through the
// callback object's OnEvent. The numbers the game's comments give are kept; the others are numbers
// of this stand-in, each its own.
namespace YouMe
{
    public enum YouMeEvent
    {
        YOUME_EVENT_INIT_OK = 0x0001,
        YOUME_EVENT_INIT_FAILED = 0x0002,
        YOUME_EVENT_JOIN_OK = 0x0010,
        YOUME_EVENT_JOIN_FAILED = 0x0011,
        YOUME_EVENT_LEAVED_ALL = 0x0012,
        YOUME_EVENT_LEAVED_ONE = 0x0013,
        YOUME_EVENT_SPEAK_SUCCESS = 0x0014,
        YOUME_EVENT_SPEAK_FAILED = 0x0015,
        YOUME_EVENT_RECONNECTING = 0x0020,
        YOUME_EVENT_RECONNECTED = 0x0021,
        YOUME_EVENT_PAUSED = 0x0030,
        YOUME_EVENT_RESUMED = 0x0031,
        YOUME_EVENT_OTHERS_MIC_ON = 0x0102,
        YOUME_EVENT_OTHERS_MIC_OFF = 0x0103,
        YOUME_EVENT_OTHERS_SPEAKER_ON = 0x0104,
        YOUME_EVENT_OTHERS_SPEAKER_OFF = 0x0105,
        YOUME_EVENT_OTHERS_VOICE_ON = 0x0106,
        YOUME_EVENT_OTHERS_VOICE_OFF = 0x0107,
        YOUME_EVENT_MY_MIC_LEVEL = 0x0108,
        YOUME_EVENT_MIC_CTR_ON = 0x0109,
        YOUME_EVENT_MIC_CTR_OFF = 0x010A,
        YOUME_EVENT_SPEAKER_CTR_ON = 0x010B,
        YOUME_EVENT_SPEAKER_CTR_OFF = 0x010C,
        YOUME_EVENT_LISTEN_OTHER_ON = 0x010D,
        YOUME_EVENT_LISTEN_OTHER_OFF = 0x010E,
        YOUME_EVENT_REC_FAILED = 0x0201,
    }
}
