/// <summary>
/// MINE_DESC is 0.
/// </summary>
public enum EWCGDungeonDetailDesc
{
    MINE_DESC,
    LOW_LAND_DESC,
    HIGH_LAND_DESC
}
