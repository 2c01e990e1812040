/// <summary>
/// DIE (2) and DIE_WOUT_T (7) are different values, so the two are told apart by value and not by
/// name.
/// </summary>
public enum EWCGAITriggerSpecialType
{
    NONE,
    STATE_IDLE,
    DIE,
    REINIT_CHILD,
    DRAW_GAME,
    RESET_AI_TAR,
    REMOVE,
    DIE_WOUT_T
}
