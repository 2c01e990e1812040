/// <summary>
/// The values are explicit, from NONE at 0 to PVE at 7.
/// </summary>
public enum EWCGClientCheatType
{
    NONE = 0,
    DUNGEON = 1,
    DUNGEON_AI = 2,
    OPEN_DUNGEON_DETAIL = 3,
    TUTORIAL = 4,
    C_PVE_AI = 5,
    C_PVE = 6,
    PVE = 7
}
