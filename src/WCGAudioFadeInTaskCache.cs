/*
 * Pools WCGAudioVolueFadeInTask objects through the generic cache controller. New tasks are always
 * built empty, ignoring the template. Both returned tasks and discarded tasks are cleared with
 * reset().
 */
using GarvaFen;

/// <summary>
/// 音量渐入缓存管理功能（所有引用类型对象）
/// </summary>
public class WCGAudioFadeInTaskCache
    : _AALUnsafeThreadCacheController<WCGAudioVolueFadeInTask, WCGAudioVolueFadeInTask>
{
    //初始化
    public WCGAudioFadeInTaskCache()
        : base(8, 32)
    {
    }

    ///===================================实现_AALUnsafeThreadCacheController==================================

    protected override WCGAudioVolueFadeInTask _createItem(WCGAudioVolueFadeInTask _template)
    {
        // The template argument is unused, so every pooled task starts from its default state.
        return new WCGAudioVolueFadeInTask();
    }

    protected override void _discardItem(WCGAudioVolueFadeInTask _item)
    {
        _item.reset();
    }

    protected override string _warningTxt { get => "WCGAudioFadeInTaskCache"; }
    protected override void _onInit(WCGAudioVolueFadeInTask _template) { }

    protected override void _resetItem(WCGAudioVolueFadeInTask _item)
    {
        _item.reset();
    }
}
