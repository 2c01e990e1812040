/// <summary>
/// CAN_NOT_SHOW is 0, so an unset activity state hides the activity.
/// </summary>
public enum EWCGActivityState
{
    CAN_NOT_SHOW,
    CAN_NOT_JOIN,
    UN_REACH,
    REACH,
    RECEIVE
}
