/*
 * Display states for a battle actor's UI; HIDE is zero and the default.
 */
using UnityEngine;

public enum EWCGGUIBattleActorUIState
{
    HIDE = 0,
    ADD,
    IDLE,
    REMOVE,
}
