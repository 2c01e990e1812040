/// <summary>
/// Singleton access to the battle auto-play audio behaviour; all of its logic comes from
/// WCGBaseBattleAutoAudioPlay.
/// </summary>
public class WCGBattleAutoAudioPlay : WCGBaseBattleAutoAudioPlay
{
    private static WCGBattleAutoAudioPlay _g_instance = new WCGBattleAutoAudioPlay();

    public static WCGBattleAutoAudioPlay instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGBattleAutoAudioPlay();
            }
            return _g_instance;
        }
    }
}
