/// <summary>
/// Request for one user-center message by index. makeData stores the caller's index unchanged, with
/// no range check, together with the SDK data manager's current login type cast to int.
/// </summary>
public class WCGGC2SDK_002_007_ReqUserCenterMsgByIndex
{
    //此协议号不走php

    private int _m_iIndex;
    private int _m_iLoginType;

    public WCGGC2SDK_002_007_ReqUserCenterMsgByIndex()
    {
    }

    public int index
    {
        get { return _m_iIndex; }
    }
    public int loginType
    {
        get { return _m_iLoginType; }
    }

    public static WCGGC2SDK_002_007_ReqUserCenterMsgByIndex makeData(int _index)
    {
        return new WCGGC2SDK_002_007_ReqUserCenterMsgByIndex()
        {
            _m_iIndex = _index,
            _m_iLoginType = (int)WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType
        };
    }
}
