/*
 * Pools WCGCampResourceCountChgMonoTask objects on the unsafe cache base. The reset and discard
 * hooks both call reset() on the item, so a task popped again starts from cleared fields.
 */
using GarvaFen;

public class WCGCampResourceCountChgTaskCache : _AALUnsafeCacheController<WCGCampResourceCountChgMonoTask, WCGCampResourceCountChgMonoTask>
{

    public WCGCampResourceCountChgTaskCache()
        : base(8, 32)
    {
        init(new WCGCampResourceCountChgMonoTask());
    }
    /// <summary>
    /// 模板参数实例化
    /// </summary>
    protected override WCGCampResourceCountChgMonoTask _createItem(WCGCampResourceCountChgMonoTask _template)
    {
        // The template is not copied; each item starts from the default constructor.
        return new WCGCampResourceCountChgMonoTask();
    }

    protected override string _warningTxt
    {
        get { return "WCGCampResourceCountChgTaskCache"; }
    }

    protected override void _discardItem(WCGCampResourceCountChgMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGCampResourceCountChgMonoTask _template)
    {

    }

    protected override void _resetItem(WCGCampResourceCountChgMonoTask _item)
    {
        _item.reset();
    }
}
