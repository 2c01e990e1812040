/// <summary>
/// The values are explicit; NONE is 0.
/// </summary>
public enum EWCGBagItemType
{
    NONE = 0,
    BOX = 1,
    PROPS = 2,
    SKIN = 3
}
