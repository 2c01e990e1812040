/*
 * Name, description and icon for each defense type, keyed by the enum's integer value.
 */
using System;
using UnityEngine;

[Serializable]
public class WCGDefenceTypeRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId
    {
        get
        {
            return (int)defence_type;
        }
    }

    public EWCGDefenseType defence_type;
    public string name;
    public string desc;
    public WCGGSpriteIndex icon;
}
