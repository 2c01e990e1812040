/*
 * Reads the CARD kind of player variable from '@'-separated text into a quality value, a level
 * range, a count range, a race id and an actor type, each exposed read-only. Instances come only
 * from readVariable, which receives the text after the type name and its '@'. Every parse failure
 * is logged and yields null rather than an exception.
 */
using System;
using UnityEngine;

//"@EWCGQuality@minLvl@maxLvl@minCount@maxCount@raceId@actorType"
public class WCGPlayerVariableCard : _AWCGBasicPlayerVariableObj
{
    private int _m_iQuality;
    private WCGIntRange _m_iRangeLevel;
    private WCGIntRange _m_iRangeValue;
    private long    _m_lRaceId;
    private int     _m_iActorType;

    protected WCGPlayerVariableCard()
    {
    }

    public int quality
    {
        get { return _m_iQuality; }
    }

    public WCGIntRange Rangelevel
    {
        get { return _m_iRangeLevel; }
    }

    public WCGIntRange RangeValue
    {
        get { return _m_iRangeValue; }
    }

    public long raceId
    {
        get { return _m_lRaceId; }
    }

    public int actorType
    {
        get { return _m_iActorType; }
    }

    public override EWCGPlayerVariableType variableType
    {
        get
        {
            return EWCGPlayerVariableType.CARD;
        }
    }

    public static WCGPlayerVariableCard readVariable(string _str)
    {
        WCGPlayerVariableCard rec = new WCGPlayerVariableCard();
        string[] splits = _str.Split(new char[] { '@' });
        // Fewer than five fields is rejected before any parsing.
        if (splits.Length < 5)
        {
            Debug.LogError("高级公式——卡牌状态——配置错误 - " +
                "CARD example: enum@EWCGQuality$EWCGQuality@minLvl@maxLvl@minCount@maxCount@raceId@actorType Error Str: " + _str);
            return null;
        }
        try
        {
            // Example: "Q@1@5@2@3", with Q any text that WCGResCommon.readQualityBitValue accepts,
            // builds the level range from 1 and 5 and the count range from 2 and 3, and sets race
            // id and actor type to 0. Fields after the seventh are ignored.
            rec._m_iQuality = WCGResCommon.readQualityBitValue(splits[0]);
            rec._m_iRangeLevel = new WCGIntRange(splits[1], splits[2]);
            rec._m_iRangeValue = new WCGIntRange(splits[3], splits[4]);
            if (splits.Length > 5)
            {
                // Parsed as int and then widened to long, so a race id outside the int range fails
                // and the whole read returns null.
                rec._m_lRaceId = int.Parse(splits[5]);
            }
            else
            {
                rec._m_lRaceId = 0;
            }
            if (splits.Length > 6)
            {
                rec._m_iActorType = WCGResCommon.readActorTypeValue(splits[6]);
            }
            else
            {
                rec._m_iActorType = 0;
            }
            return rec;
        }
        catch (Exception)
        {
            // Any exception from the field parsers ends up here, so no partly filled object is
            // ever returned.
            Debug.LogError("高级公式——卡牌状态——配置错误 - " +
                "CARD   example: enum@EWCGQuality$EWCGQuality@minLvl@maxLvl@minCount@maxCount@raceId@actorType Error Str: " + _str);
            return null;
        }
    }
}
