/*
 * Shows a translated text notice whose wording depends on how the actor's team relates to the
 * local player's team. The ally text is chosen first, then the friend text, and any other team
 * gets the enemy text. The chosen text is translated with zero, one or two translated arguments
 * inside a deferred mono task. If the chosen text is null or empty, nothing is scheduled, and the
 * other texts are never used as a fallback.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 显示文本类型的Notice
/// </summary>
public class WCGAITriggerDealerShowTxtNotice : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SHOW_TXT_NOTICE;
        }
    }

    /// <summary>
    /// 处理AI触发
    /// </summary>
    /// <param name="_actor">actor实例</param>
    /// <param name="_trigger">AI触发基类</param>
    /// <param name="_variableInfo">变量公式数据</param>
    /// <param name="_deep">层数</param>
    /// <param name="_timeline">时间线</param>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerShowTxtNotice trigger = _trigger as WCGAITriggerShowTxtNotice;
        // A trigger of the wrong type gives null from the cast and ends the call.
        if (trigger == null)
        {
            return;
        }

        // The relation is tested as the actor's team toward SelfTeam. The ally check comes first,
        // so a team that would pass both the ally and friend checks gets the ally text.
        if(WCGBattleCommon.IsRelationship(_actor.BelongTeam, _AWCGGStageBattle.instance.BattleMgr.SelfTeam,WCGResCommon.WCG_C_RELATION_ALLY))
        {
            // An empty or null ally text schedules nothing, and the friend and enemy texts are not
            // tried.
            if (trigger.allyTxt != null && trigger.allyTxt.Length > 0)
            {
                // Building and showing the text is deferred to the mono task manager. The lambda
                // reads trigger fields when it runs.
                ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(()=>
                {
                    // A non-empty arg2 takes precedence, and both args are then translated and
                    // passed. For example, arg1 "a" with arg2 "b" fills two slots.
                    if(trigger.arg2!=null && trigger.arg2.Length>0)
                    {
                        string str1 = WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.arg1);
                        string str2 = WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.arg2);
                        _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.allyTxt, str1, str2));
                    }
                    else if(trigger.arg1!=null && trigger.arg1.Length>0)
                    {
                        // With only arg1 set, a single translated argument is passed to the text.
                        string str1 = WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.arg1);
                        _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.allyTxt, str1));
                    }
                    else
                    {
                        // With neither arg set, the text is translated with no arguments.
                        _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.allyTxt));
                    }
                }));
            }
        }
        else if (WCGBattleCommon.IsRelationship(_actor.BelongTeam, _AWCGGStageBattle.instance.BattleMgr.SelfTeam, WCGResCommon.WCG_C_RELATION_FRIEND))
        {
            // The friend branch is reached only when the ally check fails. It has the same shape
            // as the ally branch but uses firendTxt.
            if (trigger.firendTxt != null && trigger.firendTxt.Length > 0)
            {
                // The same arg2-then-arg1-then-none argument order applies inside this deferred
                // task.
                ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() =>
                {
                    if (trigger.arg2 != null && trigger.arg2.Length > 0)
                    {
                        string str1 = WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.arg1);
                        string str2 = WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.arg2);
                        _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.firendTxt, str1, str2));
                    }
                    else if (trigger.arg1 != null && trigger.arg1.Length > 0)
                    {
                        string str1 = WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.arg1);
                        _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.firendTxt, str1));
                    }
                    else
                    {
                        _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.firendTxt));
                    }
                }));
            }
        }
        else
        {
            // Every team that is neither ally nor friend falls here and uses enemyTxt. If enemyTxt
            // is empty, nothing shows.
            if (trigger.enemyTxt != null && trigger.enemyTxt.Length > 0)
            {
                // This deferred task uses the same argument precedence as the other two branches.
                ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() =>
                {
                    if (trigger.arg2 != null && trigger.arg2.Length > 0)
                    {
                        string str1 = WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.arg1);
                        string str2 = WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.arg2);
                        _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.enemyTxt, str1, str2));
                    }
                    else if (trigger.arg1 != null && trigger.arg1.Length > 0)
                    {
                        string str1 = WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.arg1);
                        _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.enemyTxt, str1));
                    }
                    else
                    {
                        _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(trigger.enemyTxt));
                    }
                }));
            }
        }
    }
}
