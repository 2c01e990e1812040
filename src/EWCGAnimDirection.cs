/// <summary>
/// The eight directions run clockwise from DOWN at 1 to DOWN_LEFT at 8, and NONE is 0.
/// </summary>
public enum EWCGAnimDirection
{
    NONE,
    DOWN,
    DOWN_RIGHT,
    RIGHT,
    UP_RIGHT,
    UP,
    UP_LEFT,
    LEFT,
    DOWN_LEFT
}
