/// <summary>
/// READ_ONLY is 0 and is the default save mode.
/// </summary>
public enum EWCGBattleTeamSaveType
{
    READ_ONLY,
    READ_SAVE,
    EMPTY_ONLY,
    CONFIG_ONLY,
    CONFIG_SAVE
}
