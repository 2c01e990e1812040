/// <summary>
/// CancelBtn is 0 and is the default.
/// </summary>
public enum EWCGCustomBattleSwitchViewType
{
    CustomBattleSwitchViewType_CancelBtn,
    CustomBattleSwitchViewType_AgreeBtn,
    CustomBattleSwitchViewType_Success,
    CustomBattleSwitchViewType_Failure
}
