/// <summary>
/// Represents the OPEN_TEAM_MEMBER tutorial effect, which takes no arguments: readVariable ignores
/// its string, null included, and returns a new instance.
/// </summary>
public class WCGTutorialEffectTutorialOpenTeamMember : _AWCGTutorialEffectInfo
{
	protected WCGTutorialEffectTutorialOpenTeamMember()
	{
	}

	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.OPEN_TEAM_MEMBER;
		}
	}

	public static WCGTutorialEffectTutorialOpenTeamMember readVariable(string _str)
	{
		return new WCGTutorialEffectTutorialOpenTeamMember();
	}
}
