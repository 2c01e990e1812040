/// <summary>
/// Only one logic event exists, so every value of this type is BEFORE_GAIN_ITEM (0).
/// </summary>
public enum ELogicEvent
{
    BEFORE_GAIN_ITEM
}
