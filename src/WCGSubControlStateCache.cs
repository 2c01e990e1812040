/*
 * Pools SubControlState objects, building each fresh and clearing it with reset() in both the
 * reset and discard hooks. It also offers getControlRef, which does not touch the pool.
 */
using GarvaFen;

public class WCGSubControlStateCache : _AALUnsafeCacheController<SubControlState, SubControlState>
{
    public WCGSubControlStateCache() : base(128, 256)
    {
        init(new SubControlState());
    }

    protected override SubControlState _createItem(SubControlState _template)
    {
        return new SubControlState();
    }

    protected override string _warningTxt
    {
        get
        {
            return "WCGSubControlStateCache";
        }
    }

    protected override void _discardItem(SubControlState _item)
    {
        _item.reset();
    }

    protected override void _onInit(SubControlState _template)
    {
       
    }

    protected override void _resetItem(SubControlState _item)
    {
        _item.reset();
    }

    public WCGControlStateRefObj getControlRef(EWCGControlState _controlState)
    {
        // Looks up the entry in WCGRefCoreMgr's controlStateMap, keyed by the enum value cast to
        // long.
        return WCGSingleton<WCGRefCoreMgr>.instance.controlStateMap.getRef((long)_controlState);
    }

}
