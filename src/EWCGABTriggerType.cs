/// <summary>
/// Triggers for scripted behaviour; PRINT is one trigger kind alongside the value, timer and state
/// changes.
/// </summary>
public enum EWCGABTriggerType
{
    NONE,
    SET_AB_V,
    CHG_AB_VALUE,
    START_TIMER,
    PRINT
}
