using GarvaFen;

/// <summary>
/// The platform side's shared settings (WCGPSOLoginCommonInfo), loaded once from the platform
/// resources before the login stage is entered.
/// </summary>
public class WCGPLoginCommonInfo : _ATALBasicSingleRefObj<WCGPSOLoginCommonInfo>
{
    protected static WCGPLoginCommonInfo _g_instance = new WCGPLoginCommonInfo();

    public static WCGPLoginCommonInfo instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGPLoginCommonInfo();
            }
            return _g_instance;
        }
    }

    protected override ALResourceCore _resCore { get { return WCGPlatResCore.instance; } }

    protected override string _resPath { get { return WCGPSOLoginCommonInfo.assetPath; } }

    protected override string _objName { get { return WCGPSOLoginCommonInfo.objName; } }
}
