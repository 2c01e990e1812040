/*
 * Name, icon and description for each battle resource type, keyed by the enum's integer value.
 */
using System;

[Serializable]
public class WCGBattleResObj : GarvaFen._IALBasicRefObj
{
    public long _refId
    {
        get
        {
            return (int)resouce_type;
        }
    }
    public EWCGResouceType resouce_type;

    public string name;
    public WCGGSpriteIndex icon;
    public string desc;
}
