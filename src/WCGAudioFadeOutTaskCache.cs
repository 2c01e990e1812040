/*
 * Pools WCGAudioVolueFadeOutTask objects through the generic cache controller. New tasks are
 * always built empty, ignoring the template. Both returned tasks and discarded tasks are cleared
 * with reset().
 */
using GarvaFen;

/// <summary>
/// 音量渐出缓存管理功能（所有引用类型对象）
/// </summary>
public class WCGAudioFadeOutTaskCache
    : _AALUnsafeThreadCacheController<WCGAudioVolueFadeOutTask, WCGAudioVolueFadeOutTask>
{
    //初始化
    public WCGAudioFadeOutTaskCache()
        : base(8, 32)
    {
    }

    ///===================================实现_AALUnsafeThreadCacheController==================================

    protected override WCGAudioVolueFadeOutTask _createItem(WCGAudioVolueFadeOutTask _template)
    {
        // The template argument is unused, so every pooled task starts from the state its
        // constructor gives it.
        return new WCGAudioVolueFadeOutTask();
    }

    protected override void _discardItem(WCGAudioVolueFadeOutTask _item)
    {
        _item.reset();
    }

    protected override string _warningTxt { get => "WCGAudioFadeOutTaskCache"; }
    protected override void _onInit(WCGAudioVolueFadeOutTask _template) { }

    protected override void _resetItem(WCGAudioVolueFadeOutTask _item)
    {
        _item.reset();
    }
}
