/// <summary>
/// The sub ids of main id 2 (EWCGSdk2GcMainType.AppSystemSDK), as the WCGSDK2GC_002_NNN replies
/// number them.
/// </summary>
public enum EWCGSdk2GcMsgId002
{
    ReqAutoLogin = 1,
    ReqLogin = 2,
    ReqUserCenterAmount = 6,
    ReqUserCenterMsgByIndex = 7,
    ReqProcessUserCenterByIndex = 8,
    ReqIsGuestBind = 10,
    BindGuest = 11,
    ForcedBindGuest = 12,
}
