/// <summary>
/// Friend chat voice channel: reports FRIEND as its type and hands a finished voice message to the
/// friend window's audio chat send.
/// </summary>
public class FriendVoiceInput : _IVoiceInputChannel
{
    public FriendVoiceInput() {

    }

    public EWCGVoiceInputChannel channelType {
        get {
            return EWCGVoiceInputChannel.FRIEND;
        }
    }

    public void onDoneDeal(WCGVoiceMsg _audio) {
        WCGGGUIWndFriend.instance.sendAudioChat(_audio);
    }
    
}
