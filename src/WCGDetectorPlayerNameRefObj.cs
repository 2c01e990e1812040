/*
 * Id-keyed record holding one illegal_character string for the player name detector table.
 */
using UnityEngine;
using System;

[Serializable]
public class WCGDetectorPlayerNameRefObj : GarvaFen._IALBasicRefObj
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
    public string illegal_character;
}
