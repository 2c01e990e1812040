/// <summary>
/// Grade star animations with explicit codes: show, hide, up, down.
/// </summary>
public enum EWCGGradeStarAnim
{
    SHOW = 0
    , HIDE = 1
    , UP = 2
    , DOWN = 3
}
