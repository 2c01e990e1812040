/// <summary>
/// Shown where a player marked the map, with the remark's icon (WCGUseMark.showBattleRemarkPrompt).
/// </summary>
public class WCGBattleRemarkPromptMono : _AWCGBattleIconPromptMono
{
}
