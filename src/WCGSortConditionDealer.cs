/*
 * Builds comparison delegates that order candidate actors for target selection. Actors can be
 * ordered by distance from a position or by a stat: current HP or SP, their maxima, their
 * percentages, armor, magic armor or population cost. The manager singleton creates one dealer per
 * sort condition in its constructor and stores it in an array indexed by the condition's integer
 * value. GetComparison looks up the dealer, writes the reference position into a static field that
 * all dealers share, and returns the dealer's Compare method as a delegate. The distance dealers
 * read that static field while the sort runs, so it must still hold the intended position at that
 * time.
 */
using System;

public class WCGSortConditionDealMgr : WCGSingleton<WCGSortConditionDealMgr>
{
    /// <summary>
    /// One slot per EWCGSortCondition value, indexed by the value cast to int; slots with no
    /// registered dealer stay null.
    /// </summary>
    private SortConditionDealer[] dealerList;

    public WCGSortConditionDealMgr()
    {
        // Sized by the number of enum members, so every registered condition's integer value must
        // be below that count or the store in RegDealer throws.
        dealerList = new SortConditionDealer[Enum.GetValues(typeof(EWCGSortCondition)).Length];

        RegDealer(new DisNearDealer());
        RegDealer(new DisFarDealer());
        RegDealer(new MaxHPDealer());
        RegDealer(new MinHPDealer());
        RegDealer(new MaxSPDealer());
        RegDealer(new MinSPDealer());

        RegDealer(new MaxMaxHPDealer());
        RegDealer(new MinMaxHPDealer());
        RegDealer(new MaxMaxSPDealer());
        RegDealer(new MinMaxSPDealer());

        RegDealer(new MaxHPPerDealer());
        RegDealer(new MinHPPerDealer());
        RegDealer(new MaxSPPerDealer());
        RegDealer(new MinSPPerDealer());

        RegDealer(new MaxArmorDealer());
        RegDealer(new MinArmorDealer());
        RegDealer(new MaxMagicArmorDealer());
        RegDealer(new MinMagicArmorDealer());

        RegDealer(new MaxPopulationDealer());
        RegDealer(new MinPopulationDealer());
    }

    /// <summary>
    /// Stores the dealer in the slot named by its own sortCondition; a null dealer is ignored, and
    /// a second dealer for the same condition replaces the first.
    /// </summary>
    private void RegDealer(SortConditionDealer _dealer)
    {
        if (_dealer == null)
            return;

        dealerList[(int)_dealer.sortCondition] = _dealer;
    }

    /// <summary>
    /// RND returns null before any lookup and leaves the static position unchanged, and the caller
    /// shuffles instead. For other values the position is stored statically before returning. A
    /// later call with another position therefore changes what every earlier-returned distance
    /// comparison measures against.
    /// </summary>
    public Comparison<WCGActorLogic> GetComparison(EWCGSortCondition _sort, DLMapPos _pos)
    {
        if (_sort == EWCGSortCondition.RND)
            return null;

        SortConditionDealer dealer = dealerList[(int)_sort];
        // Shared by all dealers, but only the distance dealers read it, and they read it at
        // comparison time rather than here.
        SortConditionDealer._g_vComparePos = _pos;

        // A condition with no registered dealer falls back to whichever dealer is stored at index
        // 1.
        if (dealer == null)
            return new Comparison<WCGActorLogic>(dealerList[1].Compare);

        return new Comparison<WCGActorLogic>(dealer.Compare);
    }
}

/// <summary>
/// Base for per-condition comparers: each subclass reports the condition it serves and compares two
/// actors so that the preferred one sorts first.
/// </summary>
public abstract class SortConditionDealer
{
    /// <summary>
    /// Reference position for the distance comparisons, written by GetComparison just before it
    /// returns a delegate.
    /// </summary>
    public static DLMapPos _g_vComparePos;

    public abstract EWCGSortCondition sortCondition { get; }

    public abstract int Compare(WCGActorLogic _a1, WCGActorLogic _a2);

    /// <summary>
    /// Returns -1 when A &lt; B and 1 otherwise, so equal values give 1 and never 0; e.g. (5, 9)
    /// gives -1, while (9, 5) and (7, 7) both give 1.
    /// </summary>
    protected static int _CompareTo(long A, long B)
    {
        if (A < B)
            return -1;

        return 1;
    }

    /// <summary>
    /// Gives the same result as _CompareTo; the percentage, armor, magic armor and population
    /// dealers call this one.
    /// </summary>
    protected static int _CompareLowTo(long A, long B)
    {
        if (A < B)
            return -1;

        return 1;
    }
}

//距离近的选中优先级高
public class DisNearDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.DIS_NEAR; }
    }
    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Squared distances keep the same order as real distances without taking a square root.
        long value = DLMapPos.SqrDistance(_a1.CenterPos, _g_vComparePos);
        long value2 = DLMapPos.SqrDistance(_a2.CenterPos, _g_vComparePos);

        // A smaller squared distance for _a1 gives -1, putting the nearer actor first.
        return _CompareTo(value, (value2));
    }
}

//距离远的选中优先级高
public class DisFarDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.DIS_FAR; }
    }
    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        long value = DLMapPos.SqrDistance(_a1.CenterPos, _g_vComparePos);
        long value2 = DLMapPos.SqrDistance(_a2.CenterPos, _g_vComparePos);

        // Arguments reversed: if _a1 is farther, value2 < value, the result is -1 and _a1 goes
        // first.
        return _CompareTo(value2, (value));
    }
}

//当前hp选择，优先级大的在前
public class MaxHPDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MAX_HP; }
    }
    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Reversed arguments put higher current HP first: _a1 at 80 and _a2 at 50 gives
        // _CompareTo(50, 80) = -1, so _a1 sorts before _a2.
        return _CompareTo(_a2.valueMgr.HP, (_a1.valueMgr.HP));
    }
}

//当前hp选择，优先级小的在前
public class MinHPDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MIN_HP; }
    }
    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Natural argument order puts lower current HP first: 50 against 80 gives -1.
        return _CompareTo(_a1.valueMgr.HP, (_a2.valueMgr.HP));
    }
}

//当前sp选择，优先级大的在前
public class MaxSPDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MAX_SP; }
    }
    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Reversed arguments put the actor with more current SP first.
        return _CompareTo(_a2.valueMgr.SP, (_a1.valueMgr.SP));
    }
}

//当前sp选择，优先级小的在前
public class MinSPDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MIN_SP; }
    }
    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Natural argument order puts the actor with less current SP first.
        return _CompareTo(_a1.valueMgr.SP, (_a2.valueMgr.SP));
    }
}

//最大hp选择，优先级大的在前
public class MaxMaxHPDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MAX_M_HP; }
    }
    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Uses MaxHP rather than current HP; reversed arguments put the larger maximum first.
        return _CompareTo(_a2.valueMgr.MaxHP, (_a1.valueMgr.MaxHP));
    }
}

//最大hp选择，优先级小的在前
public class MinMaxHPDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MIN_M_HP; }
    }

    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Natural argument order puts the smaller MaxHP first.
        return _CompareTo(_a1.valueMgr.MaxHP, (_a2.valueMgr.MaxHP));
    }
}

//最大sp选择，优先级大的在前
public class MaxMaxSPDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MAX_M_SP; }
    }
    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Reversed arguments put the larger MaxSP first.
        return _CompareTo(_a2.valueMgr.MaxSP, (_a1.valueMgr.MaxSP));
    }
}

//最大sp选择，优先级小的在前
public class MinMaxSPDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MIN_M_SP; }
    }

    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Natural argument order puts the smaller MaxSP first.
        return _CompareTo(_a1.valueMgr.MaxSP, (_a2.valueMgr.MaxSP));
    }
}

//血量百分比选择，优先级大的在前
public class MaxHPPerDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MAX_HP_PER; }
    }

    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // HpPer converts implicitly to long, so it is compared as an integer; reversed arguments
        // put the higher percentage first.
        return _CompareLowTo(_a2.valueMgr.HpPer, (_a1.valueMgr.HpPer));
    }
}

//血量百分比选择，优先级小的在前
public class MinHPPerDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MIN_HP_PER; }
    }

    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Natural argument order puts the lower HP percentage first.
        return _CompareLowTo(_a1.valueMgr.HpPer, (_a2.valueMgr.HpPer));
    }
}

//魔法百分比选择，优先级大的在前
public class MaxSPPerDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MAX_SP_PER; }
    }

    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Reversed arguments put the higher SP percentage first.
        return _CompareLowTo(_a2.valueMgr.SpPer, (_a1.valueMgr.SpPer));
    }
}

//魔法百分比选择，优先级小的在前
public class MinSPPerDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MIN_SP_PER; }
    }

    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Natural argument order puts the lower SP percentage first.
        return _CompareLowTo(_a1.valueMgr.SpPer, (_a2.valueMgr.SpPer));
    }
}

//护甲，优先级大的在前
public class MaxArmorDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MAX_ARMOR; }
    }

    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Reversed arguments put the actor with more armor first.
        return _CompareLowTo(_a2.armor, (_a1.armor));
    }
}

//护甲，优先级小的在前
public class MinArmorDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MIN_ARMOR; }
    }

    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Natural argument order puts the actor with less armor first.
        return _CompareLowTo(_a1.armor, (_a2.armor));
    }
}

//魔抗，优先级大的在前
public class MaxMagicArmorDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MAX_MAGIC_ARMOR; }
    }

    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Reversed arguments put higher magic armor first.
        return _CompareLowTo(_a2.magic_armor, (_a1.magic_armor));
    }
}

//魔抗，优先级小的在前
public class MinMagicArmorDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MIN_MAGIC_ARMOR; }
    }

    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Natural argument order puts lower magic armor first.
        return _CompareLowTo(_a1.magic_armor, (_a2.magic_armor));
    }
}

//人口数，优先级大的在前
public class MaxPopulationDealer : SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MAX_POPU; }
    }

    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Reads the population cost from the actor's level data; reversed arguments put the
        // costlier actor first.
        return _CompareLowTo(_a2.ActorLevel.cost_population, (_a1.ActorLevel.cost_population));
    }
}

//人口数，优先级小的在前
public class MinPopulationDealer: SortConditionDealer
{
    public override EWCGSortCondition sortCondition
    {
        get { return EWCGSortCondition.MIN_POPU; }
    }

    public override int Compare(WCGActorLogic _a1, WCGActorLogic _a2)
    {
        // Natural argument order puts the actor with the smaller population cost first.
        return _CompareLowTo(_a1.ActorLevel.cost_population, (_a2.ActorLevel.cost_population));
    }
}
