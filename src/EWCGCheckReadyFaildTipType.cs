/// <summary>
/// NONE is 0 and shows no tip.
/// </summary>
public enum EWCGCheckReadyFaildTipType
{
    NONE,
    SELF,
    FIREND,
    ENEMY
}
