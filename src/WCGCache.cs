/*
 * Three pooled caches built on _AALUnsafeCacheController, for EffectCommand, PosEffectCommand and
 * WCGBattleTmpShowPointInfo. Each passes 20 and 200 to the base constructor, names itself in
 * _warningTxt and does nothing in _onInit. Items are made with a plain constructor that ignores
 * the template. Resetting calls the item's reset; discarding calls discard for the two command
 * types and reset for the show-point info, and both hooks skip null items.
 */
using GarvaFen;

//命令
public class WCGEffectCommandCache : _AALUnsafeCacheController<EffectCommand, EffectCommand>
{
    public WCGEffectCommandCache() : base(20, 200) { }
    protected override string _warningTxt { get { return "WCGEffectCommandCache"; } }
    /// <summary>
    /// The template argument is not used, so every created command starts from its default state.
    /// </summary>
    protected override EffectCommand _createItem(EffectCommand _template)
    {
        return new EffectCommand();
    }

    protected override void _discardItem(EffectCommand _item)
    {
        if (_item == null)
        {
            return;
        }
        _item.discard();
    }

    protected override void _onInit(EffectCommand _template)
    {
    }

    /// <summary>
    /// Null items are skipped, so a null slot cannot throw here.
    /// </summary>
    protected override void _resetItem(EffectCommand _item)
    {
        if (_item == null)
        {
            return;
        }
        _item.reset();
    }
}

public class WCGPosEffectCommandCache : _AALUnsafeCacheController<PosEffectCommand, PosEffectCommand>
{
    public WCGPosEffectCommandCache() : base(20, 200) { }
    protected override string _warningTxt { get { return "WCGPosEffectCommandCache"; } }
    protected override PosEffectCommand _createItem(PosEffectCommand _template)
    {
        // As with EffectCommand, the template is ignored and a default-built command is returned.
        return new PosEffectCommand();
    }

    protected override void _discardItem(PosEffectCommand _item)
    {
        if (_item == null)
        {
            return;
        }
        _item.discard();
    }

    protected override void _onInit(PosEffectCommand _template)
    {
    }

    protected override void _resetItem(PosEffectCommand _item)
    {
        if (_item == null)
        {
            return;
        }
        _item.reset();
    }
}

public class WCGTmpShowPointInfoCache : _AALUnsafeCacheController<WCGBattleTmpShowPointInfo, WCGBattleTmpShowPointInfo>
{
    public WCGTmpShowPointInfoCache() : base(20, 200) { }
    protected override string _warningTxt { get { return "WCGTmpShowPointInfoCache"; } }
    protected override WCGBattleTmpShowPointInfo _createItem(WCGBattleTmpShowPointInfo _template)
    {
        return new WCGBattleTmpShowPointInfo();
    }

    protected override void _discardItem(WCGBattleTmpShowPointInfo _item)
    {
        if (_item == null)
        {
            return;
        }
        _item.reset();
    }

    protected override void _onInit(WCGBattleTmpShowPointInfo _template)
    {
    }

    protected override void _resetItem(WCGBattleTmpShowPointInfo _item)
    {
        if (_item == null)
        {
            return;
        }
        _item.reset();
    }
}
