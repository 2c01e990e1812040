/// <summary>
/// The values are explicit and start at 0, with no NONE member.
/// </summary>
public enum EWCGClientDataType
{
    OUT_COMBAT_TUTORIAL = 0,
    PVE_NEW_CHAPTER_LOCK_CLICK = 1
}
