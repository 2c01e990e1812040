using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

/// <summary>
/// Conditions, formulas and AI triggers read from their config text and run through the real
/// dealer managers (WCGSingleConditionDealerMgr, WCGVariableDeal, WCGAITriggerDealerMgr). The actor
/// is a bare WCGActorLogic holding only its AI value store, which is all these rules touch.
/// Triggers run only in a battle, long after the start: the boot scene's main camera is made and
/// WCGGame.Init (the first thing its Start does) has run, because the trigger log reads its settings.
/// </summary>
[Collection("EngineLoop")]
public class LogicConditionTests
{
    static WCGActorLogic newActor()
    {
        WCGActorLogic actor = (WCGActorLogic)RuntimeHelpers.GetUninitializedObject(typeof(WCGActorLogic));
        typeof(WCGActorLogic).GetField("_m_vmAIValueMgr", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(actor, new WCGAIValueMgr());
        return actor;
    }

    static bool isEnable(string _cond, WCGActorLogic _actor)
    {
        WCGSingleConditionGroupObj group = WCGSingleConditionGroupObj.readConditionGroupList(_cond, "test");
        Assert.NotNull(group);
        return WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(group, _actor, null, 0);
    }

    [Fact]
    public void AITriggerSetsTheValueASingleConditionTests()
    {
        using (GameRun.start(false))
        {
            WCGSingleton<WCGGame>.instance.Init();
            WCGActorLogic actor = newActor();
            List<WCGAITriggerObj> triggers = WCGAITriggerObj.readTriggerList("SET_AI_V:1:7;CHG_AI_V:1:2");
            WCGSingleton<WCGAITriggerDealerMgr>.instance.dealTrigger(triggers, null, actor, 0, 0);

            Assert.Equal(9, actor.aiValueMgr.getAIValue(1));
            Assert.True(isEnable("ai_v_rng:1:5:-1", actor));
            Assert.True(isEnable("ai_v_rng:1:9:9", actor));
            Assert.False(isEnable("ai_v_rng:1:10:-1", actor));
            Assert.False(isEnable("ai_v_rng:1:-1:8", actor));
        }
    }

    [Fact]
    public void CombinedConditionJoinsAndNegates()
    {
        WCGActorLogic actor = newActor();
        actor.aiValueMgr.setAIValue(1, 3);
        actor.aiValueMgr.setAIValue(2, 0);

        // '&' binds tighter than '|', '!' negates, brackets group.
        Assert.True(isEnable("ai_v_rng:1:3:3&ai_v_rng:2:0:0", actor));
        Assert.False(isEnable("ai_v_rng:1:3:3&ai_v_rng:2:1:-1", actor));
        Assert.True(isEnable("ai_v_rng:2:1:-1|ai_v_rng:1:3:3", actor));
        Assert.True(isEnable("ai_v_rng:2:1:-1&ai_v_rng:1:9:9|ai_v_rng:1:3:3", actor));
        Assert.False(isEnable("ai_v_rng:2:1:-1&(ai_v_rng:1:9:9|ai_v_rng:1:3:3)", actor));
        Assert.True(isEnable("!ai_v_rng:2:1:-1&!(ai_v_rng:1:9:9|ai_v_rng:2:5:-1)", actor));

        WCGSingleConditionGroupObj group = WCGSingleConditionGroupObj.readConditionGroupList("(ai_v_rng:1:3:3", "test");
        Assert.Null(group);
    }

    [Fact]
    public void FormulaComputesLeftToRight()
    {
        WCGActorLogic actor = newActor();
        actor.aiValueMgr.setAIValue(4, 7);

        Assert.Equal(20, WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(null, null,
            WCGVariableGroupObj.readVariableGroup("NUM@2+NUM@3*NUM@4", "test"), null, 0));
        Assert.Equal(21, WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(actor, null,
            WCGVariableGroupObj.readVariableGroup("AI_VALUE@INS@4*NUM@3", "test"), null, 0));
        Assert.Equal(5, WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(actor, null,
            WCGVariableGroupObj.readVariableGroup("NUM@40|(NUM@2*NUM@4)", "test"), null, 0));

        // A formula inside a condition is bracketed so the condition's own '|' does not cut it.
        Assert.True(isEnable("s_comp:(AI_VALUE@INS@4|NUM@7):NUM@1:equal", actor));
        Assert.False(isEnable("s_comp:(AI_VALUE@INS@4|NUM@7):NUM@1:big", actor));
    }
}
