/// <summary>
/// World chat voice channel: reports WORLD as its type and hands a finished voice message to the
/// world chat window's audio send.
/// </summary>
public class WorldVoiceInput : _IVoiceInputChannel {
    public WorldVoiceInput() {

    }

    public EWCGVoiceInputChannel channelType {
        get {
            return EWCGVoiceInputChannel.WORLD;
        }
    }

    public void onDoneDeal(WCGVoiceMsg _audio) {
        WCGGUIWndChat.instance.sendAudioChat(_audio);   
    }
}
