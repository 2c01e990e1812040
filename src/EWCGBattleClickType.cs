/// <summary>
/// LIFT is 0 and is the default click type.
/// </summary>
public enum EWCGBattleClickType
{
    LIFT,
    PRESS
}
