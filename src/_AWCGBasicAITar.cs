/*
 * Base for AI target definitions and the factory that builds them from config text. A string such
 * as "SPECIAL:SELF" is split at the first colon: the head names the target type and the tail goes
 * to that type's own read method. The inheritance and owner flags are then stored on the result.
 * Subclasses implement selectTar, judgeTarEnable and selectEffectTar. getSearchTarActor decides
 * whether searches centre on the AI's actor or on its owner.
 */
using UnityEngine;using System;using System.Collections;using System.Collections.Generic;
using WCGEffectType = System.Int32;
using WCGActorType = System.Int32;
using WCGActorSubType = System.Int32;
using WCGGroup = System.Int32;
using WCGCamp = System.Int32;
using WCGCampType = System.Int32;
using WCGMirrorCamp = System.Int32;
using WCGBufferType = System.Int32;
using WCGAbleType = System.Int64;
using WCGExclusionType = System.Int32;
using WCGSourceType = System.Int32;
using WCGAriseType = System.Int32;
using WCGScreenType = System.Int32;
using WCGGameMissionState = System.Int32;
using WCGSkillType = System.Int32;

/// <summary>
/// AI目标 - 抽象类
/// </summary>
public abstract class _AWCGBasicAITar
{
    /// <summary>
    /// When set, selectors try to keep the AI's previous target before searching again.
    /// </summary>
    protected bool _m_bInheritA;
    /// <summary>
    /// Only exposed through InheritB. None of the selectors here read it.
    /// </summary>
    protected bool _m_bInheritB;
    /// <summary>
    /// Makes getSearchTarActor centre searches on the owner when one exists.
    /// </summary>
    protected bool _m_bIsOwnerTar;
    protected _AWCGBasicAITar() { }

    // 目标定义工厂函数 -------------------

    /// <summary>
    /// 通过脚本获得AI目标定义
    /// 继承性枚举：八个属性之一的 + 基础属性 + 目标定义
    ///  - 基础属性：————忽略前次目标协议
    ///  - 目标定义的设置：————允许前次目标协议
    /// </summary>
    public static _AWCGBasicAITar readAITar(String _infoStr, bool _inheritBefore, bool _inherit, bool _ownerTar)
    {
        int tIdx = _infoStr.IndexOf(':');
        // A missing colon gives -1 and an empty type name gives 0, and both return null.
        if (0 >= tIdx) return null;
        String tTypeStr = _infoStr.Substring(0, tIdx);
        // An unknown type name throws from Enum.Parse, and this method does not catch it. Matching
        // ignores case.
        EWCGAITarType tTarType = (EWCGAITarType)(Enum.Parse(typeof(EWCGAITarType), tTypeStr, true));
        string tTmpStr = _infoStr.Substring(tIdx + 1);
        _AWCGBasicAITar tRes = readAITar(tTarType, tTmpStr);
        // Flags are set only on a successfully built definition, because parsers return null on
        // bad input.
        if (tRes != null)
        {
            tRes._m_bInheritA = _inheritBefore;
            tRes._m_bInheritB = _inherit;
            tRes._m_bIsOwnerTar = _ownerTar;
        }
        return tRes;
    }

    /// <summary>
    /// Dispatches on the type to the matching parser. Each branch gets only the text after the type
    /// name.
    /// </summary>
    public static _AWCGBasicAITar readAITar(EWCGAITarType _tarType, string _infoStr)
    {
        if (_tarType == EWCGAITarType.SPECIAL)//其他特殊目标定义
        {
            return WCGAITarSpecial.read(_infoStr);
        }
        else if (_tarType == EWCGAITarType.NEAR_TAR)
        {
            return WCGAITarNearest.read(_infoStr);
        }
        else if (_tarType == EWCGAITarType.NEAR_TAR_D_COND)
        {
            return WCGAITarNearestCondition.read(_infoStr);
        }
        else if (_tarType == EWCGAITarType.NEAR_TAR_S_COND)
        {
            return WCGAITarNearestSCondition.read(_infoStr);
        }
        else if (_tarType == EWCGAITarType.NEAR_ALL)//所有当前目标下最近的目标
        {
            return WCGAITarNearAll.read(_infoStr);
        }
        else if (_tarType == EWCGAITarType.NEAR_ALL_D_COND)
        {
            return WCGAITarNearAllCondition.read(_infoStr);
        }
        else if (_tarType == EWCGAITarType.NEAR_ALL_S_COND)
        {
            return WCGAITarNearAllSCondition.read(_infoStr);
        }
        else if (_tarType == EWCGAITarType.SORT_TAR)
        {
            return WCGAITarSort.read(_infoStr);
        }
        else if (_tarType == EWCGAITarType.SORT_TAR_S_COND)
        {
            return WCGAITarSortSCondition.read(_infoStr);
        }
        else if (_tarType == EWCGAITarType.SORT_TAR_D_COND)//两个参数成组的条件配置
        {
            return WCGAITarSortCondition.read(_infoStr);
        }
        else if (_tarType == EWCGAITarType.SORT_ALL)
        {
            return WCGAITarSortAll.read(_infoStr);
        }
        else if (_tarType == EWCGAITarType.SORT_ALL_S_COND)
        {
            return WCGAITarSortAllSCondition.read(_infoStr);
        }
        else if (_tarType == EWCGAITarType.SORT_ALL_D_COND)//两个参数成组的条件配置
        {
            return WCGAITarSortAllCondition.read(_infoStr);
        }
        // Types without a branch here produce no definition.
        return null;
    }

    // 目标定义工厂函数 -------------------

    // 基础使用接口 -------------------

    public abstract EWCGAITarType tarType { get; }
    public abstract _AWCGAIBasicTarInfo selectTar(WCGActorAI _ai, Int64 _timeline);
    public abstract bool judgeTarEnable(WCGActorLogic _tarActor, WCGActorAI _ai, Int64 _timeline);
    public  abstract void selectEffectTar(WCGActorLogic _judgeActor, WCGActorLogic _searchRangeActor, int _count, Int64 _timeline, List<_AWCGAIBasicTarInfo> _recList, WCGActorLogic _ignoreActor);
    public bool InheritB { get { return _m_bInheritB; } }

    public WCGActorLogic getSearchTarActor(WCGActorAI _ai)
    {
        if (_ai == null || _ai.actor == null) return null;
        // Falls back to the AI's own actor when the flag is off or there is no owner.
        if (_m_bIsOwnerTar && _ai.actor.Owner != null) return _ai.actor.Owner;
        return _ai.actor;
    }
}
