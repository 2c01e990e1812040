/// <summary>
/// Shown where a team skill was used, with the skill's icon (WCGUseSkill.showTeamSkillPrompt).
/// </summary>
public class WCGTeamSkillPromptMono : _AWCGBattleIconPromptMono
{
}
