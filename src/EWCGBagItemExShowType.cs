/// <summary>
/// The only value is TIME_LIMIT (0).
/// </summary>
public enum EWCGBagItemExShowType
{
    TIME_LIMIT
}
