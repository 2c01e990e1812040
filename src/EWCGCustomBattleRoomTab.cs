/// <summary>
/// JOIN is 0 and is the default tab.
/// </summary>
public enum EWCGCustomBattleRoomTab
{
    JOIN,
    CREATE
}
