/*
 * Equipment record keyed by id that holds only a texture icon.
 */
using System;
[Serializable]
public class WCGEquipRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId
    {
        get
        {
            return id;
        }
    }

    public long id;

    public WCGGTextureIndex icon;
}
