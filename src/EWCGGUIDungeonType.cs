/*
 * Dungeon kinds numbered implicitly 0 to 6 in declared order, from RACE_TEST.
 */
using UnityEngine;

public enum EWCGGUIDungeonType
{
    RACE_TEST = 0,
    PVE_TEST,
    QUALIFYING,
    PVP,
    PVE_AI_TEST,
    CUSTOM_BATTLE,
    NEW_PVE,
}
