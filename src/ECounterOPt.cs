/// <summary>
/// NULL is 0, so a counter operation left unset performs no operation.
/// </summary>
public enum ECounterOPt
{
    NULL,
    ADD_ONE,
    ADD_FROM_PARAM,
    SET_AS_PARAM,
    RESET_ZERO,
    /// <summary>
    /// SET_AS_PARAM_WHEN_GREATER replaces the value only when the parameter is larger, which keeps
    /// a running maximum.
    /// </summary>
    SET_AS_PARAM_WHEN_GREATER
}
