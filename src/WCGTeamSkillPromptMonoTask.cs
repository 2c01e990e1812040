/*
 * Defers a team skill prompt to the battle's tick queue. dealAction pops a pooled task, stores the
 * position and icon, and queues it. When the task runs, _deal asks WCGUseSkill to show the prompt,
 * and the base deal then calls discard to return the task to its pool.
 */
using UnityEngine;
using GarvaFen;

public class WCGTeamSkillPromptMonoTask : _AWCGBasicTickMonoTask 
{
    Vector3 _m_pPos;
    WCGGSpriteIndex _m_iSkillIcon;

    public WCGTeamSkillPromptMonoTask()
    {
    
    }

    public static void dealAction(Vector3 _pos, WCGGSpriteIndex _skillIcon)
    {
        // Without an icon no task is popped or queued.
        if (_skillIcon == null)
        {
            return;
        }

        WCGTeamSkillPromptMonoTask a;
        a = WCGSingleton<WCGTeamSkillPromptTaskCache>.instance.popItem();
        if (a == null)
        {
            Debug.LogError("WCGTeamSkillPromptMonoTask pop Error!");
            return;
        }

        a.setInfo(_pos, _skillIcon);
        _AWCGGStageBattle.instance.BattleMgr.addTickTask(a);

        return;
    }

    public void setInfo(Vector3 _pos, WCGGSpriteIndex _skillIcon)
    {
        _m_pPos = _pos;
        _m_iSkillIcon = _skillIcon;
    }

    /// <summary>
    /// Clears the icon so a pooled task holds no reference to it.
    /// </summary>
    public void reset()
    {
        _m_pPos = Vector3.zero;
        _m_iSkillIcon = null;
    }

    protected override void _deal()
    {
        WCGSingleton<WCGUseSkill>.instance.showTeamSkillPrompt(_m_pPos, _m_iSkillIcon);
    }

    public override void discard()
    {
        WCGSingleton<WCGTeamSkillPromptTaskCache>.instance.pushBackCacheItem(this);
    }
}
