/*
 * Enums for the YIMEngine chat and voice layer, covering accusation results, audio device status,
 * chat, file, group and district kinds, together with a playback listener. It also declares JSON
 * export and import delegate types that use the LitJson JsonWriter. Each delegate comes as an
 * internal non-generic form working on object and a public generic form.
 */
using LitJson;

namespace YIMEngine
{
    public enum AccusationDealResult
    {
        ACCUSATIONRESULT_IGNORE = 0,
        ACCUSATIONRESULT_WARNING = 1,
        ACCUSATIONRESULT_FROBIDDEN_SPEAK = 2,
    }

    public enum AudioDeviceStatus
    {
        STATUS_AVAILABLE = 0,
        STATUS_NO_AUTHORITY = 1,
        STATUS_MUTE = 2,
        STATUS_UNAVAILABLE = 3,
    }

    /// <summary>
    /// The non-generic interface derives from a generic one of the same name; C# treats names with
    /// different type-parameter counts as distinct types.
    /// </summary>
    public interface AudioPlayListen : AudioPlayListen<AudioDeviceStatus>
    {
        void OnPlayCompletion(ErrorCode errorcode, string path);
        void OnGetMicrophoneStatus(AudioDeviceStatus status);
    }

    public enum ChatType
    {
        Unknow = 0,
        PrivateChat = 1,
        RoomChat = 2,
    }

    /// <summary>
    /// Internal, so it is visible only within this assembly.
    /// </summary>
    internal enum Condition
    {
        InArray = 0,
        InObject = 1,
        NotAProperty = 2,
        Property = 3,
        Value = 4,
    }

    public enum DistrictLevel
    {
        DISTRICT_UNKNOW = 0,
        DISTRICT_COUNTRY = 1,
        DISTRICT_PROVINCE = 2,
        DISTRICT_CITY = 3,
        DISTRICT_COUNTY = 4,
        DISTRICT_STREET = 5,
    }

    /// <summary>
    /// The internal form takes an object, while the generic form below takes a typed value; both
    /// write to a JsonWriter.
    /// </summary>
    internal delegate void ExporterFunc(object obj, JsonWriter writer);

    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

    public enum FileType
    {
        FileType_Other = 0,
        FileType_Audio = 1,
        FileType_Image = 2,
        FileType_Video = 3,
    }

    public enum GroupEvent
    {
        Agree = 0,
        Refuse = 1,
    }

    public enum GroupType
    {
        Group = 0,
        ChatRoom = 1,
    }

    /// <summary>
    /// The internal form maps object to object, while the generic form below maps a typed input to
    /// a typed value.
    /// </summary>
    internal delegate object ImporterFunc(object input);

    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
}
