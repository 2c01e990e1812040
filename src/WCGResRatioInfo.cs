/// <summary>
/// The base of the rates the battle tables give in parts of ten thousand (5000 is one half).
/// </summary>
public static class WCGResRatioInfo
{
    public const long WCG_P_W = 10000;
}
