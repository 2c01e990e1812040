using PelneVia;

/// <summary>
/// Base of the game's sub dealers (game, login, chat and replay servers): the message read from the
/// body is printed when the game's setting prints protocols (once the main camera that holds it
/// is known), then handed to _dealProtocolByLog.
/// </summary>
public abstract class WCGSubDealer<T> : _AALBasicProtocolSubOrderDealer<T>
    where T : _IALProtocolStructure, new()
{
    protected WCGSubDealer()
        : base()
    {
    }

    protected override void _dealProtocol(_IALProtocolDealer _dealer, T _msg)
    {
        WCGMainCameraMono mainCamera = WCGSingleton<WCGGame>.instance.mainCamera;
        if (null != mainCamera && mainCamera.wcgGameSetting.printProtocol)
        {
            WCGCommon.NetSend(string.Format("<color=green>S -> C: {0} ; </color> {1}", _msg.GetType().Name, WCGCommon.GetInfoPropertys(_msg, null)));
        }

        _dealProtocolByLog(_dealer, _msg);
    }

    protected abstract void _dealProtocolByLog(_IALProtocolDealer _dealer, T _msg);
}
