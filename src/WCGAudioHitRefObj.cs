/*
 * Maps each attack hit material to audio id lists, one list per defense material. The constructor
 * fills one slot for every defense enum value, indexed by the value's integer. The setter and
 * getter therefore index the array directly. An index past the end is ignored by the setter and
 * returns null from the getter.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGAudioHitTargetRefObj
{
    public EWCGDefenseMaterialType defenseType;  // 被击目标防御属性 
    public List<long> audioIdList;
}

[Serializable]
public class WCGAudioHitRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId { get { return (int)attackType; } }
    public EWCGHitMaterialType attackType;  // 攻击属性

    public WCGAudioHitTargetRefObj[] targetAudioList;   // 对应被击对象的防御属性支持多预制

    public WCGAudioHitRefObj()
    {
        int defenKindNum = ALCommon.getEnumCount(typeof(EWCGDefenseMaterialType));
        // The length is the enum count plus one because slot 0 is kept as the empty value, so the
        // slots run from 0 through the count.
        targetAudioList = new WCGAudioHitTargetRefObj[defenKindNum + 1];    // 默认0为空值
        for (int i = 0; i <= defenKindNum; ++i)
        {
            WCGAudioHitTargetRefObj hitObj = new WCGAudioHitTargetRefObj();
            hitObj.defenseType = (EWCGDefenseMaterialType)i;
            hitObj.audioIdList = new List<long>();
            targetAudioList[i] = hitObj;
        }
    }

    public void setDefenceAudio(EWCGDefenseMaterialType _defenceType, List<long> _audioIdList)
    {
        int nIndex = (int)_defenceType;
        if (nIndex >= targetAudioList.Length)
        {
            return;
        }
        // This swaps in the caller's list reference rather than copying it, and a negative enum
        // value makes the indexing throw.
        targetAudioList[nIndex].audioIdList = _audioIdList;
    }

    public List<long> getDefenceAudioId(EWCGDefenseMaterialType _defenceType)
    {
        int nIndex = (int)_defenceType;
        if (nIndex >= targetAudioList.Length)
        {
            return null;
        }
        return targetAudioList[nIndex].audioIdList;
    }
}
