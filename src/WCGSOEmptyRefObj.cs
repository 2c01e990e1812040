/*
 * Minimal record type whose only field is the id it returns as its key.
 */
using System;

[Serializable]
public class WCGSOEmptyRefObj : GarvaFen._IALBasicRefObj
{
    // 实现getter。
    public long _refId
    {
        get
        {
            return id;
        }
    }

    public long id;
}
