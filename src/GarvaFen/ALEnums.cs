/*
 * Named constants for the GarvaFen layer: character action, jump and move states, GUI mouse
 * states, layout and window anchors, log levels, addition lifetimes, client connection stages,
 * creature action layers, disconnect reasons, camera transition steps and UI window layers.
 * Members with no written value count up from zero in the order listed. ALGUIBaseMouseStat and
 * ENum_ALSceneOwnerType give their numbers explicitly instead.
 */
namespace GarvaFen
{
    public enum ALCharacterActionStateType
    {
        NONE,
        IDLE,
        LOCK,
        ACTION,
        INTERRUPT,
        DEAD,
    }

    public enum ALCharacterJumpStateType
    {
        READY,
        JUMPING,
        LANDED,
    }

    public enum ALCharacterMoveStateType
    {
        NONE,
        IDLE,
        MOVE,
        JUMP,
        MOVEMENT,
    }

    /// <summary>
    /// Each nonzero value is a different single bit (1, 2, 8, 16), so states can be OR-ed without
    /// overlap; for example OVER | FOCUS = 9. The enum has no Flags attribute, so ToString on such
    /// a mix gives "9" rather than names.
    /// </summary>
    public enum ALGUIBaseMouseStat
    {
        NORMAL = 0,
        OVER = 1,
        DOWN = 2,
        FOCUS = 8,
        DRAG_OVER = 16,
    }

    public enum ALGUILengthType
    {
        PARENT_PERCENT,
        NUM,
        CUT_NUM,
    }

    public enum ALGUIListLayoutStyle
    {
        HORIZONTAL,
        VERTICAL,
    }

    public enum ALGUIWndPositionSetting
    {
        LEFT_TOP,
        LEFT_MID,
        LEFT_BOTTOM,
        MID_TOP,
        MID_MID,
        MID_BOTTOM,
        RIGHT_TOP,
        RIGHT_MID,
        RIGHT_BOTTOM,
    }

    public enum ALLogLevel
    {
        DEBUG,
        WARNING,
        ERROR,
        CRUSH,
        SYS_OUT,
    }

    public enum AdditionLifeType
    {
        INSTANCE,
        CHILD,
    }

    public enum AdditionPositionType
    {
        WORLD,
        PARENT,
    }

    public enum AdditionTimeType
    {
        INFINATE,
        TIMER,
    }

    public enum ClientStat
    {
        NONE,
        INIT,
        CONNECTED,
        LOGIN,
        DISCONNECTED,
    }

    /// <summary>
    /// Values run BASE = 0 to ADDITION_ACTION = 4 in listed order.
    /// </summary>
    public enum CreatureActionLayer
    {
        BASE,
        LOWER_ACTION,
        BASE_ACTION,
        HIGER_ACTION,
        ADDITION_ACTION,
    }

    public enum DisconnectReason
    {
        NONE,
        DATA_EMPTY,
        READING_ERROR,
        DISCONNECTED,
    }

    public enum EALCameraTimingTransMoveState
    {
        DEFAULT,
        FIRST_MOVE,
        STAY,
        RESET,
        DONE,
    }

    public enum EALGUIOpButtonType
    {
        NONE,
        OP_BTN,
        ASSIST_BTN,
    }

    public enum EALGUIScrollBarDirection
    {
        VERTICAL,
        HORIZONTAL,
    }

    /// <summary>
    /// The kind of scene a scene belongs to; ALSceneCore keeps one current scene per kind.
    /// </summary>
    public enum EALSceneDealType
    {
        UI,
    }

    /// <summary>
    /// Values run from NONE = 0 to TOP = 11 in listed order, so a numeric comparison follows this
    /// listing.
    /// </summary>
    public enum EALUIWndLayer
    {
        NONE,
        GAME_WORLD_UI_NOOP,
        GAME_WORLD_UI,
        BACKGROUND,
        NORMAL_NOOP,
        NORMAL,
        ADDITION_NOOP,
        ADDITION,
        NOTICE_NOOP,
        NOTICE,
        TOP_NOOP,
        TOP,
    }

    /// <summary>
    /// Scene owners by number, as ALSceneCore.getCurScene(int) takes them; the same numbers as
    /// EALSceneDealType.
    /// </summary>
    public enum ENum_ALSceneOwnerType
    {
        /// <summary>
        /// The value is read from EALSceneDealType.UI (now 0) instead of being written out, so the
        /// two cannot drift apart.
        /// </summary>
        UI = (int)EALSceneDealType.UI,
    }

    public enum RemoveAnimationType
    {
        REMOVE,
        BLEND,
    }
} // end namespace GarvaFen
