/// <summary>
/// Pools DLAStarRes objects through the framework cache controller. New items ignore the template
/// and start empty, and reset clears an item both when the cache resets it and when it discards it.
/// </summary>
public class DLAStarResCache : GarvaFen._AALUnsafeCacheController<DLAStarRes, DLAStarRes>
{
    public DLAStarResCache() : base(10, 1000)
    {
        init(new DLAStarRes());
    }
    protected override string _warningTxt
    {
        get { return "DLAStarResCache"; }
    }
    protected override DLAStarRes _createItem(DLAStarRes _template)
    {
        return new DLAStarRes();
    }
    protected override void _discardItem(DLAStarRes _item)
    {
        _item.reset();
    }
    protected override void _onInit(DLAStarRes _template)
    {

    }
    protected override void _resetItem(DLAStarRes _item)
    {
        _item.reset();
    }
}
