/// <summary>
/// Pool of the default range markers shown around a building being placed
/// (WCGBuildingDefaultRangeMgr).
/// </summary>
public class WCGBuildingRangeTagCache : WCGRangeTagCache
{
    public WCGBuildingRangeTagCache() : base(EWCGEffectRangeType.NONE)
    {
    }

    protected override string _warningTxt
    {
        get { return "BuildingRangeTagCache"; }
    }
}
