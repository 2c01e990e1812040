/// <summary>
/// ONE_V_ONE is 0, so the value is one less than the team size.
/// </summary>
public enum EWCGDungeonSpecialType
{
    ONE_V_ONE,
    TWO_V_TWO,
    THREE_V_THREE
}
