/// <summary>
/// FULL is 0 and is the default room state.
/// </summary>
public enum EWCGCustomRoomState
{
    FULL,
    CAN_FIGHT,
    CAN_OB
}
