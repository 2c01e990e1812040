/// <summary>
/// Grade change direction: none, up or down, explicitly 0 to 2.
/// </summary>
public enum EWCGGradeChange {
    NONE = 0,
    UP = 1,
    DOWN = 2
}
