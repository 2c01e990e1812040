/// <summary>
/// Guild chat voice channel: reports GUILD as its type and hands a finished voice message to the
/// guild member chat window's audio send.
/// </summary>
public class GuildVoiceInput : _IVoiceInputChannel
{
	public GuildVoiceInput() {

    }

	public EWCGVoiceInputChannel channelType {
		get {
            return EWCGVoiceInputChannel.GUILD;
        }
	}

    public void onDoneDeal(WCGVoiceMsg _audio) {
        WCGGGUIWndGuildMemberChat.instance.sendAudioChat(_audio);
    }
}
