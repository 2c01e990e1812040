/*
 * Pairs a range tag component with the effect range type it serves.
 */
using System;

[Serializable]
public class WCGMonoSkillIndicator
{
    public _AWCGBasicRangeTagMono tagMono;
    public EWCGEffectRangeType rangeType;
}
