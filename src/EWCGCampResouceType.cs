/// <summary>
/// The only value is SCORE (0).
/// </summary>
public enum EWCGCampResouceType
{
    SCORE
}
