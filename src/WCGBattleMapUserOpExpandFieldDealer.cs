/// <summary>
/// The map searches of the player's own operations (where a dragged unit or building would be
/// put), made on the main thread. It is an instance of its own, so these searches never share the
/// search list with the battle logic's WCGBattleMapExpandFieldDealer on the logic thread.
/// </summary>
public class WCGBattleMapUserOpExpandFieldDealer : WCGBattleMapExpandFieldDealer
{
    public WCGBattleMapUserOpExpandFieldDealer()
    {
    }
}
