/*
 * Wraps one hero skill of an actor for manual casting. The constructor resolves the skill table
 * row and the skill's AI target info. refreshSkillObj must be called to fetch the cast info from
 * the skill manager; until it has returned a skill object, every check fails. useSkill runs the
 * checks, clamps the target point to the skill's range and sends the cast to the battle
 * interaction singleton for the player's own team.
 */
using System;
using UnityEngine;

/// <summary>
/// 英雄技能操作信息
/// </summary>
public class WCGActorUseSkillInfo
{
    /// <summary>
    /// 技能管理
    /// </summary>
    private WCGActorSkillMgr _m_smSkillMgr;
    /// <summary>
    /// 操作的角色
    /// </summary>
    private WCGActorLogic _m_alActor;
    /// <summary>
    /// 操作的技能
    /// </summary>
    private WCGHeroSkill _m_hsHeroSkill;
    /// <summary>
    /// AI信息
    /// </summary>
    private _AWCGBasicAITar _m_atTarInfoObj;
    private LANRARIASkillRefObj _m_rSkillObj;
    /// <summary>
    /// 技能信息对象
    /// </summary>
    private ActorSkillObj _m_soSkillObj;

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGActorUseSkillInfo(WCGActorSkillMgr _mgr , WCGHeroSkill _heroSkill)
    {
        _m_smSkillMgr = _mgr;
        _m_alActor = _mgr.Actor;
        _m_hsHeroSkill = _heroSkill;
        _m_soSkillObj = null;
        _m_atTarInfoObj = _AWCGBasicAITar.readAITar(_m_hsHeroSkill.tar_info, false, false, false);
        if (_m_hsHeroSkill != null)
        {
            // Skill row is resolved once here; later table changes are not picked up by this
            // object.
            _m_rSkillObj = WCGSingleton<WCGRefCoreMgr>.instance.skillMap.getRef(_m_hsHeroSkill.skill_id);
        }
        else
        {
            Debug.LogError("取不到英雄技能数据, id:  " + _heroSkill.skill_id);
        }
    }

    /// <summary>
    /// 获得角色信息
    /// </summary>
    public WCGActorLogic actorLogic
    {
        get{return _m_alActor;}
    }

    /// <summary>
    /// 英雄的技能表信息
    /// </summary>
    public WCGHeroSkill heroSkill
    {
        get{return _m_hsHeroSkill;}
    }

    public LANRARIASkillRefObj skillRef
    {
        get
        {
            return _m_rSkillObj;
        }
    }

    /// <summary>
    /// AI信息
    /// </summary>
    public _AWCGBasicAITar heroSkillTarInfo
    {
        get
        {
            return _m_atTarInfoObj;
        }
    }

    /// <summary>
    /// 技能信息对象
    /// </summary>
    public ActorSkillObj skillObj
    {
        get
        {
            return _m_soSkillObj;
        }
    }

    /// <summary>
    /// 是否能使用英雄技能
    /// </summary>
    public bool canUseHeroSkill()
    {
        if (!checkHeroSkill())
        {
            return false;
        }

        // Cooldown is checked by the level's cooldown group, so skills that share a group share
        // one cooldown.
        if (!_m_alActor.SkillMgr.checkCD(_m_soSkillObj.skillLevel.cd_group))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 检测能否使用英雄技能，只检测基础信息
    /// </summary>
    public bool checkHeroSkill()
    {
        if (_m_alActor == null)
        {
            return false;
        }

        // A dead actor, or one with a silence count above zero, cannot cast.
        if (_m_alActor.IsDeath() || _m_alActor.BuffMgr.silenceCount > 0)
        {
            return false;
        }

        if (_m_soSkillObj == null || _m_soSkillObj.skillLevel == null)
        {
            return false;
        }

        // The hero skill's show conditions must all pass for this actor.
        if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_m_hsHeroSkill.condition_show_list, _m_alActor, null, 0))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 刷新技能信息对象
    /// </summary>
    public void refreshSkillObj()
    {
        // Can return a different object after the actor's skills change; checks use whatever was
        // fetched last.
        _m_soSkillObj = _m_smSkillMgr.GetCastSkillInfo(_m_hsHeroSkill.skill_id);
    }

    /// <summary>
    /// 使用英雄技能
    /// </summary>
    public bool useSkill(Vector3 _worldPos)
    {
        if (_m_alActor == null || _m_hsHeroSkill == null)
        {
            return false;
        }

        // 检测是否有效
        if (!canUseHeroSkill())
        {
            return false;
        }

        // 计算出有效的施法位置
        Vector3 _dir = _worldPos - _m_alActor.ViewPos;
        float _distance = _dir.magnitude;
        // Ranges are in hundredths of a world unit: with cast_range 500 a target 8 units away is
        // pulled in to 5 units along the same direction.
        if (_distance > _m_hsHeroSkill.cast_range / 100f)
        {
            _dir = _dir * (_m_hsHeroSkill.cast_range / 100f) / _distance;
        }

        // _distance still holds the unclamped length, so the max clamp above never triggers this
        // branch; a zero distance here has no direction and the cast is refused.
        if (_distance < _m_hsHeroSkill.cast_min_range / 100f)
        {
            if (_distance <= 0f)
            {
                return false;
            }
            // With cast_min_range 200 a target 1 unit away is pushed out to 2 units.
            _dir = _dir * (_m_hsHeroSkill.cast_min_range / 100f) / _distance;
        }

        Vector3 _pos = _m_alActor.ViewPos + _dir;

        // Coordinates are sent as whole numbers; Convert.ToInt32 rounds a float to the nearest
        // integer, with ties going to the even one.
        WCGSingleton<WCGBattleInteract>.instance.UseHeroSkill(_AWCGGStageBattle.instance.BattleMgr.SelfTeam, this, Convert.ToInt32(_pos.x), Convert.ToInt32(_pos.z));

        return true;
    }
}
