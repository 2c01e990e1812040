/// <summary>
/// NONE is 0 and is no special effect.
/// </summary>
public enum EWCGEffectSpecialType
{
    NONE,
    CLE_OPER,
    EVOLVE,
    DEFEAT,
    VICTORY,
    RECYCLE,
    DIE,
    DYING,
    IDLE,
    LOSE_AREA,
    TELEPORT_OWNER,
    RECORD_CACHE_POS,
    DRAW,
    SHARE_EVOLVE,
    HIDE_TUTORIAL,
    STOP_ALL_AUDIO
}
