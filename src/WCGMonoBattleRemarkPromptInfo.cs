/*
 * Pairs a remark prompt component with the map remark type it belongs to.
 */
using System;

[Serializable]
public class WCGMonoBattleRemarkPromptInfo
{
    public WCGBattleRemarkPromptMono battleRemarkMono;

    public EWCGMapRemark mapRemarkType;

}
