/// <summary>
/// Request to process the user-center entry at a given index. makeData keeps the index as passed,
/// without bounds checking, beside the current login type taken from the SDK data manager as an
/// int.
/// </summary>
public class WCGGC2SDK_002_008_ReqProcessUserCenterByIndex
{
    //此协议号不走php

    private int _m_iIndex;
    private int _m_iLoginType;

    public WCGGC2SDK_002_008_ReqProcessUserCenterByIndex()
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

    public static WCGGC2SDK_002_008_ReqProcessUserCenterByIndex makeData(int _index)
    {
        return new WCGGC2SDK_002_008_ReqProcessUserCenterByIndex()
        {
            _m_iIndex = _index,
            _m_iLoginType = (int)WCGSingleton<WCGSDKDataMgr>.instance.nowLoginType
        };
    }
}
