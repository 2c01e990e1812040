/// <summary>
/// Represents the UNLOCK_PLAYER_OPERATION tutorial effect, which carries no data: readVariable
/// ignores its argument and returns a fresh instance, so any string, null included, is accepted.
/// </summary>
public class WCGTutorialEffectUnLockPlayerOperation : _AWCGTutorialEffectInfo
{
	protected WCGTutorialEffectUnLockPlayerOperation()
	{
	}

	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.UNLOCK_PLAYER_OPERATION;
		}
	}

	public static WCGTutorialEffectUnLockPlayerOperation readVariable(string _str)
	{
		WCGTutorialEffectUnLockPlayerOperation wcgtutorialEffectUnLockPlayerOperation = new WCGTutorialEffectUnLockPlayerOperation();
		return wcgtutorialEffectUnLockPlayerOperation;
	}
}
