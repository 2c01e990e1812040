/// <summary>
/// Pools DLAStarNode objects for the search, creating plain new nodes and calling reset on items
/// both when they are reset and when they are discarded; the base is given 10 and 10000 and the
/// label DLAStarNodeCache.
/// </summary>
public class DLAStarNodeCache : GarvaFen._AALUnsafeCacheController<DLAStarNode, DLAStarNode>
{
    public DLAStarNodeCache() : base(10, 10000)
    {
        init(new DLAStarNode());
    }
    protected override string _warningTxt
    {
        get { return "DLAStarNodeCache"; }
    }
    protected override DLAStarNode _createItem(DLAStarNode _template)
    {
        return new DLAStarNode();
    }
    protected override void _discardItem(DLAStarNode _item)
    {
        _item.reset();
    }
    protected override void _onInit(DLAStarNode _template)
    {

    }
    protected override void _resetItem(DLAStarNode _item)
    {
        _item.reset();
    }
}
