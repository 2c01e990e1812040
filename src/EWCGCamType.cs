/// <summary>
/// SELF is 0 and is the default camera side.
/// </summary>
public enum EWCGCamType
{
    SELF,
    ENEMY
}
