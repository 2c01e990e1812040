/// <summary>
/// The kinds of battle room, as the battle result's honour info names them: a PVP room settles
/// with the grade change, the others with their rewards.
/// </summary>
public class WCGBattleRoomInfo
{
    public enum ERoomType
    {
        TYPE_NONE = 0,
        TYPE_PVP = 1,
        TYPE_PVE = 2,
    }
}
