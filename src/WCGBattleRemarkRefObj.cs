/*
 * Map remark display record keyed by the remark enum as int, with an icon, offsets and a radius.
 */
using System;

[Serializable]
public class WCGBattleRemarkRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId
    {
        get
        {
            return (int)remarkType;
        }
    }

    public EWCGMapRemark remarkType;

    public float horizontal_off_set;
    public float vertical_off_set;
    public WCGGSpriteIndex icon;
    public int radius;
}
