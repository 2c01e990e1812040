/// <summary>
/// Request carrying only the current login type, which makeData reads from the SDK data manager's
/// nowLoginType and casts to int.
/// </summary>
public class WCGGC2SDK_002_006_ReqUserCenterAmount
{
    //此协议号不走php

    private int _m_iLoginType;
   
    public WCGGC2SDK_002_006_ReqUserCenterAmount()
    {
    }

    public int loginType
    {
        get { return _m_iLoginType; }
    }

    public static WCGGC2SDK_002_006_ReqUserCenterAmount makeData()
    {
        return new WCGGC2SDK_002_006_ReqUserCenterAmount()
        {
            _m_iLoginType = (int)WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType
        };
    }
}
