/*
 * Sets up small pooled caches, each a subclass of a GarvaFen cache controller that hands out and
 * takes back one kind of object, mostly lists of game types. Every subclass passes two numbers to
 * the base constructor and then calls init with a fresh template. Its _createItem ignores that
 * template and returns a new empty object. The _discardItem and _resetItem hooks either empty a
 * list with Clear or call reset on an object, so an item that has passed through either hook holds
 * no earlier contents; the AccDecFade cache leaves both hooks empty. _warningTxt supplies a label
 * string to the base class. WCGEffectVariableObj is a pooled type-and-value pair defined here next
 * to its cache.
 */
using System.Collections.Generic;
using UnityEngine;

//AccDecFade
public class WCGAccDecFadeCache : GarvaFen._AALUnsafeCacheController<AccDecFade, AccDecFade>
{
    /// <summary>
    /// Both clean-up hooks below are empty, so this cache does nothing to an AccDecFade's state on
    /// discard or reset.
    /// </summary>
    public WCGAccDecFadeCache() : base(1, 20) { init(new AccDecFade()); }
    /// <summary>
    /// Builds a new instance on every call; the template given to init is not copied or consulted.
    /// </summary>
    protected override AccDecFade _createItem(AccDecFade _template) { return new AccDecFade(); }
    protected override string _warningTxt { get { return "WCGAccDecFadeCache"; } }

    protected override void _discardItem(AccDecFade _item) {  }
    protected override void _onInit(AccDecFade _template) { }
    protected override void _resetItem(AccDecFade _item) { }
}

//List<WCGActorLogic>
public class WCGActorListCache : GarvaFen._AALUnsafeCacheController<List<WCGActorLogic>, List<WCGActorLogic>>
{
    /// <summary>
    /// The list passed to init is only a template; _createItem builds a separate empty list each
    /// time.
    /// </summary>
    public WCGActorListCache() : base(1, 20) { init(new List<WCGActorLogic>()); }
    protected override List<WCGActorLogic> _createItem(List<WCGActorLogic> _template) { return new List<WCGActorLogic>(); }
    protected override string _warningTxt { get { return "WCGActorListCache"; } }

    /// <summary>
    /// Clearing on discard drops the references to the actor objects the list held, leaving an
    /// empty list behind for reuse.
    /// </summary>
    protected override void _discardItem(List<WCGActorLogic> _item) { _item.Clear(); }
    protected override void _onInit(List<WCGActorLogic> _template) { }
    protected override void _resetItem(List<WCGActorLogic> _item) { _item.Clear(); }
}

//WCGActorOperationList
public class WCGActorOperationListCache : GarvaFen._AALUnsafeCacheController< List<WCGActorOperation>,  List<WCGActorOperation>>
{
    public WCGActorOperationListCache() : base(1, 20) { init(new List<WCGActorOperation>()); }
    protected override List<WCGActorOperation> _createItem(List<WCGActorOperation> _template) { return new List<WCGActorOperation>(); }
    protected override string _warningTxt { get { return "WCGActorOperationListCache"; } }

    protected override void _discardItem(List<WCGActorOperation> _item) { _item.Clear(); }
    protected override void _onInit(List<WCGActorOperation> _template) { }
    protected override void _resetItem(List<WCGActorOperation> _item) { _item.Clear(); }
}

//List<bool>
public class WCGBoolListCache : GarvaFen._AALUnsafeCacheController<List<bool>, List<bool>>
{
    /// <summary>
    /// Same shape as the other list caches: a new empty list on create, Clear on both discard and
    /// reset.
    /// </summary>
    public WCGBoolListCache() : base(1, 20) { init(new List<bool>()); }
    protected override List<bool> _createItem(List<bool> _template) { return new List<bool>(); }
    protected override string _warningTxt { get { return "WCGBoolListCache"; } }

    protected override void _discardItem(List<bool> _item) { _item.Clear(); }
    protected override void _onInit(List<bool> _template) { }
    protected override void _resetItem(List<bool> _item) { _item.Clear(); }
}

//List<BuffObj>
public class WCGBufListCache : GarvaFen._AALUnsafeCacheController<List<BuffObj>, List<BuffObj>>
{
    public WCGBufListCache() : base(1, 20) { init(new List<BuffObj>()); }
    protected override List<BuffObj> _createItem(List<BuffObj> _template) { return new List<BuffObj>(); }
    protected override string _warningTxt { get { return "WCGIdListCache"; } }

    protected override void _discardItem(List<BuffObj> _item) { _item.Clear(); }
    protected override void _onInit(List<BuffObj> _template) { }
    protected override void _resetItem(List<BuffObj> _item) { _item.Clear(); }
}


/// <summary>
/// Derives from _AALUnsafeThreadCacheController rather than _AALUnsafeCacheController, as do the
/// effect variable, hero info and operation list caches further down; the overrides have the same
/// shape either way.
/// </summary>
public class WCGCardProduceCache : GarvaFen._AALUnsafeThreadCacheController<List<WCGActorCardMgr.CardProduce>, List<WCGActorCardMgr.CardProduce>>
{
    public WCGCardProduceCache() : base(1, 20) { init(new List<WCGActorCardMgr.CardProduce>()); }
    protected override List<WCGActorCardMgr.CardProduce> _createItem(List<WCGActorCardMgr.CardProduce> _template) { return new List<WCGActorCardMgr.CardProduce>(); }
    protected override string _warningTxt { get { return "WCGCardProduceCache"; } }

    protected override void _discardItem(List<WCGActorCardMgr.CardProduce> _item) { _item.Clear(); }
    protected override void _onInit(List<WCGActorCardMgr.CardProduce> _template) { }
    protected override void _resetItem(List<WCGActorCardMgr.CardProduce> _item) { _item.Clear(); }
}


public class WCGDLMapPosListCache : GarvaFen._AALUnsafeCacheController<List<DLMapPos>, List<DLMapPos>>
{
    public WCGDLMapPosListCache() : base(1, 20) { init(new List<DLMapPos>()); }
    protected override List<DLMapPos> _createItem(List<DLMapPos> _template) { return new List<DLMapPos>(); }
    protected override string _warningTxt { get { return "WCGDLMapPosListCache"; } }

    protected override void _discardItem(List<DLMapPos> _item) { _item.Clear(); }
    protected override void _onInit(List<DLMapPos> _template) { }
    protected override void _resetItem(List<DLMapPos> _item) { _item.Clear(); }
}



/// <summary>
/// Mutable pair of an effect variable type and a 64-bit value, with a parameterless constructor so
/// WCGEffectVariableObjCache can create it empty and refill it through setInfo.
/// </summary>
public class WCGEffectVariableObj
{
    public EWCGEffectVariableType type;
    public long value;

    public WCGEffectVariableObj()
    {

    }

    /// <summary>
    /// Overwrites both fields as given, with no checking of the type or the value.
    /// </summary>
    public void setInfo(EWCGEffectVariableType _type , long _value)
    {
        type  = _type;
        value = _value;
    }

    /// <summary>
    /// Copies type and value from another object; a null source is ignored and this object keeps
    /// its current type and value.
    /// </summary>
    public void setInfo(WCGEffectVariableObj _obj)
    {
        if(_obj == null)
        {
            return;
        }
        type = _obj.type;
        value = _obj.value;
    }

    /// <summary>
    /// Puts the object back to NONE and 0; both hooks of WCGEffectVariableObjCache call this.
    /// </summary>
    public void reset()
    {
        type  = EWCGEffectVariableType.NONE;
        value = 0;
    }

   

}




public class WCGEffectVariableObjCache : GarvaFen._AALUnsafeThreadCacheController<WCGEffectVariableObj, WCGEffectVariableObj>
{
    /// <summary>
    /// Passes 32 and 128 to the base, larger than the 1 and 20 used by the list caches in this
    /// file.
    /// </summary>
    public WCGEffectVariableObjCache() : base(32, 128){ init(new WCGEffectVariableObj()); }
    protected override WCGEffectVariableObj _createItem(WCGEffectVariableObj _template) { return new WCGEffectVariableObj(); }
    protected override string _warningTxt { get { return "WCGEffectVariableObj"; } }

    /// <summary>
    /// reset runs on both discard and reset, so an object handed back through either hook holds
    /// NONE and 0.
    /// </summary>
    protected override void _discardItem(WCGEffectVariableObj _item) { _item.reset(); }
    protected override void _onInit(WCGEffectVariableObj _template) { }
    protected override void _resetItem(WCGEffectVariableObj _item) { _item.reset(); }
}


/// <summary>
/// Same pattern for WCGEffectVariableInfo, relying on that type's own reset method to clear it.
/// </summary>
public class WCGEffectVariableCache : GarvaFen._AALUnsafeThreadCacheController<WCGEffectVariableInfo, WCGEffectVariableInfo>
{
    public WCGEffectVariableCache() : base(1, 20) { init(new WCGEffectVariableInfo()); }
    protected override WCGEffectVariableInfo _createItem(WCGEffectVariableInfo _template) { return new WCGEffectVariableInfo(); }
    protected override string _warningTxt { get { return "WCGEffectVariableInfo"; } }

    protected override void _discardItem(WCGEffectVariableInfo _item) { _item.reset(); }
    protected override void _onInit(WCGEffectVariableInfo _template) { }
    protected override void _resetItem(WCGEffectVariableInfo _item) { _item.reset(); }
}


/// <summary>
/// Hero info lists are cleared on both hooks, like the other list caches.
/// </summary>
public class WCGHeroInfoListCache : GarvaFen._AALUnsafeThreadCacheController<List<WCGActorHeroMgr.WCGActorHeroInfo>, List<WCGActorHeroMgr.WCGActorHeroInfo>>
{
    public WCGHeroInfoListCache() : base(1, 20) { init(new List<WCGActorHeroMgr.WCGActorHeroInfo>()); }
    protected override List<WCGActorHeroMgr.WCGActorHeroInfo> _createItem(List<WCGActorHeroMgr.WCGActorHeroInfo> _template) { return new List<WCGActorHeroMgr.WCGActorHeroInfo>(); }
    protected override string _warningTxt { get { return "WCGHeroInfoListCache"; } }

    protected override void _discardItem(List<WCGActorHeroMgr.WCGActorHeroInfo> _item) { _item.Clear(); }
    protected override void _onInit(List<WCGActorHeroMgr.WCGActorHeroInfo> _template) { }
    protected override void _resetItem(List<WCGActorHeroMgr.WCGActorHeroInfo> _item) { _item.Clear(); }
}


/// <summary>
/// WCGOperationInfo lists use the non-thread controller, while WCGActorOperation lists have caches
/// on both controllers: WCGActorOperationListCache and WCGOperationListCache hold the same list
/// type.
/// </summary>
public class WCGOperationInfoListCache : GarvaFen._AALUnsafeCacheController<List<WCGActorLogic.WCGOperationInfo>, List<WCGActorLogic.WCGOperationInfo>>
{
    public WCGOperationInfoListCache() : base(1, 20) { init(new List<WCGActorLogic.WCGOperationInfo>()); }
    protected override List<WCGActorLogic.WCGOperationInfo> _createItem(List<WCGActorLogic.WCGOperationInfo> _template) { return new List<WCGActorLogic.WCGOperationInfo>(); }
    protected override string _warningTxt { get { return "WCGOperationInfoListCache"; } }

    protected override void _discardItem(List<WCGActorLogic.WCGOperationInfo> _item) { _item.Clear(); }
    protected override void _onInit(List<WCGActorLogic.WCGOperationInfo> _template) { }
    protected override void _resetItem(List<WCGActorLogic.WCGOperationInfo> _item) { _item.Clear(); }
}



public class WCGOperationListCache : GarvaFen._AALUnsafeThreadCacheController<List<WCGActorOperation>, List<WCGActorOperation>>
{
    public WCGOperationListCache() : base(1, 20) { init(new List<WCGActorOperation>()); }
    protected override List<WCGActorOperation> _createItem(List<WCGActorOperation> _template) { return new List<WCGActorOperation>(); }
    protected override string _warningTxt { get { return "WCGOperationListCache"; } }

    protected override void _discardItem(List<WCGActorOperation> _item) { _item.Clear(); }
    protected override void _onInit(List<WCGActorOperation> _template) { }
    protected override void _resetItem(List<WCGActorOperation> _item) { _item.Clear(); }
}



/// <summary>
/// Lists of WCGPointInfo are emptied on both hooks, so points a previous user added are gone once
/// either hook has run.
/// </summary>
public class WCGPointInfoListCache : GarvaFen._AALUnsafeCacheController<List<WCGPointInfo>, List<WCGPointInfo>>
{
    public WCGPointInfoListCache() : base(1, 20) { init(new List<WCGPointInfo>()); }
    protected override List<WCGPointInfo> _createItem(List<WCGPointInfo> _template) { return new List<WCGPointInfo>(); }
    protected override string _warningTxt { get { return "WCGPointInfoListCache"; } }

    protected override void _discardItem(List<WCGPointInfo> _item) { _item.Clear(); }
    protected override void _onInit(List<WCGPointInfo> _template) { }
    protected override void _resetItem(List<WCGPointInfo> _item) { _item.Clear(); }
}
