/*
 * Defines six pooled caches for stage tick tasks, each a subclass of _AALUnsafeCacheController
 * built on one task type. Each constructor passes two integers to the base constructor and calls
 * init with a freshly built template task. Both _resetItem and _discardItem call the task's reset,
 * so an item ends up in the same cleared state on either path. _warningTxt returns the task type's
 * name as a string, and _onInit does nothing with the template.
 */
using GarvaFen;

/// <summary>
/// Cache for WCGStageActorOperationCancelMonoTask; the same type is given as both generic
/// arguments, so the template and the pooled items share one type.
/// </summary>
public class WCGStageActorOperationCancelTaskCache : _AALUnsafeCacheController <WCGStageActorOperationCancelMonoTask, WCGStageActorOperationCancelMonoTask>
{
	/// <summary>
	/// The base receives 2 and 8, the same pair that every cache here uses except the resource info
	/// cache.
	/// </summary>
	public WCGStageActorOperationCancelTaskCache():base(2, 8){
		init(new WCGStageActorOperationCancelMonoTask());
	}


	protected override void _resetItem(WCGStageActorOperationCancelMonoTask _item)
	{
		_item.reset();
	}

	protected override void _discardItem(WCGStageActorOperationCancelMonoTask _item)
	{
		_item.reset();
	}

    /// <summary>
    /// The template argument is ignored, so each new item starts from constructor defaults.
    /// </summary>
    protected override WCGStageActorOperationCancelMonoTask _createItem	(WCGStageActorOperationCancelMonoTask _template)
    {
		return new WCGStageActorOperationCancelMonoTask	();
	}

    protected override string _warningTxt
    {
        get { return "WCGStageActorOperationCancelMonoTask"; }
    }

    protected override void _onInit	(WCGStageActorOperationCancelMonoTask _template)
	{
	}
}

/// <summary>
/// Cache for WCGStageOperationCompleteMonoTask, built the same way as the operation-cancel cache.
/// </summary>
public class WCGStageOperationCompleteTaskCache : _AALUnsafeCacheController <WCGStageOperationCompleteMonoTask, WCGStageOperationCompleteMonoTask>
{
	public WCGStageOperationCompleteTaskCache():base(2, 8){
		init(new WCGStageOperationCompleteMonoTask());
	}


	protected override void _resetItem(WCGStageOperationCompleteMonoTask _item)
	{
		_item.reset();
	}

	protected override void _discardItem(WCGStageOperationCompleteMonoTask _item)
	{
		_item.reset();
	}

    protected override WCGStageOperationCompleteMonoTask _createItem	(WCGStageOperationCompleteMonoTask _template)
    {
		return new WCGStageOperationCompleteMonoTask	();
	}

    protected override string _warningTxt
    {
        get { return "WCGStageOperationCompleteMonoTask"; }
    }

    protected override void _onInit	(WCGStageOperationCompleteMonoTask _template)
	{
	}
}

/// <summary>
/// Cache for WCGStageShowMiniMapNoticeMonoTask, with the same structure as the caches above it.
/// </summary>
public class WCGStageShowMiniMapNoticeTaskCache : _AALUnsafeCacheController <WCGStageShowMiniMapNoticeMonoTask, WCGStageShowMiniMapNoticeMonoTask>
{
	public WCGStageShowMiniMapNoticeTaskCache():base(2, 8){
		init(new WCGStageShowMiniMapNoticeMonoTask());
	}


	protected override void _resetItem(WCGStageShowMiniMapNoticeMonoTask _item)
	{
		_item.reset();
	}

	protected override void _discardItem(WCGStageShowMiniMapNoticeMonoTask _item)
	{
		_item.reset();
	}

    protected override WCGStageShowMiniMapNoticeMonoTask _createItem	(WCGStageShowMiniMapNoticeMonoTask _template)
    {
		return new WCGStageShowMiniMapNoticeMonoTask	();
	}

    protected override string _warningTxt
    {
        get { return "WCGStageShowMiniMapNoticeMonoTask"; }
    }

    protected override void _onInit	(WCGStageShowMiniMapNoticeMonoTask _template)
	{
	}
}

/// <summary>
/// Cache for WCGStageShowResourceInfoMonoTask.
/// </summary>
public class WCGStageShowResourceInfoTaskCache : _AALUnsafeCacheController <WCGStageShowResourceInfoMonoTask, WCGStageShowResourceInfoMonoTask>
{
	/// <summary>
	/// This cache alone passes 8 and 32 to the base instead of 2 and 8.
	/// </summary>
	public WCGStageShowResourceInfoTaskCache():base(8, 32){
		init(new WCGStageShowResourceInfoMonoTask());
	}


	protected override void _resetItem(WCGStageShowResourceInfoMonoTask _item)
	{
		_item.reset();
	}

	protected override void _discardItem(WCGStageShowResourceInfoMonoTask _item)
	{
		_item.reset();
	}

    protected override WCGStageShowResourceInfoMonoTask _createItem	(WCGStageShowResourceInfoMonoTask _template)
    {
		return new WCGStageShowResourceInfoMonoTask	();
	}

    protected override string _warningTxt
    {
        get { return "WCGStageShowResourceInfoMonoTask"; }
    }

    protected override void _onInit	(WCGStageShowResourceInfoMonoTask _template)
	{
	}
}

/// <summary>
/// This is the cache that WCGStageTranslateTxtNoticeMonoTask pops from in dealAction and pushes
/// back to in discard; its reset puts the notice back to an empty string.
/// </summary>
public class WCGStageTranslateTxtNoticeTaskCache : _AALUnsafeCacheController <WCGStageTranslateTxtNoticeMonoTask, WCGStageTranslateTxtNoticeMonoTask>
{
	public WCGStageTranslateTxtNoticeTaskCache():base(2, 8){
		init(new WCGStageTranslateTxtNoticeMonoTask());
	}


	protected override void _resetItem(WCGStageTranslateTxtNoticeMonoTask _item)
	{
		_item.reset();
	}

	protected override void _discardItem(WCGStageTranslateTxtNoticeMonoTask _item)
	{
		_item.reset();
	}

    protected override WCGStageTranslateTxtNoticeMonoTask _createItem	(WCGStageTranslateTxtNoticeMonoTask _template)
    {
		return new WCGStageTranslateTxtNoticeMonoTask	();
	}

    protected override string _warningTxt
    {
        get { return "WCGStageTranslateTxtNoticeMonoTask"; }
    }

    protected override void _onInit	(WCGStageTranslateTxtNoticeMonoTask _template)
	{
	}
}

/// <summary>
/// This cache backs dealAction and discard in WCGStageTxtNoticeMonoTask, and each reset puts the
/// notice back to an empty string.
/// </summary>
public class WCGStageTxtNoticeTaskCache : _AALUnsafeCacheController <WCGStageTxtNoticeMonoTask, WCGStageTxtNoticeMonoTask>
{
	public WCGStageTxtNoticeTaskCache():base(2, 8){
		init(new WCGStageTxtNoticeMonoTask());
	}


	protected override void _resetItem(WCGStageTxtNoticeMonoTask _item)
	{
		_item.reset();
	}

	protected override void _discardItem(WCGStageTxtNoticeMonoTask _item)
	{
		_item.reset();
	}

    protected override WCGStageTxtNoticeMonoTask _createItem	(WCGStageTxtNoticeMonoTask _template)
    {
		return new WCGStageTxtNoticeMonoTask	();
	}

    protected override string _warningTxt
    {
        get { return "WCGStageTxtNoticeMonoTask"; }
    }

    protected override void _onInit	(WCGStageTxtNoticeMonoTask _template)
	{
	}
}
