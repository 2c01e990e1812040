/*
 * Icon, name and description for each attack type, keyed by the enum's integer value.
 */
using System;

[Serializable]
public class WCGAttackTypeRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId { get { return (int)attack_type; } }
    public EWCGAttackType attack_type;
    public WCGGSpriteIndex icon;

    public string name;
    public string desc;
}
