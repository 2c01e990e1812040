/*
 * Two result markers for an arena item, beside the zero NONE default.
 */
using UnityEngine;

public enum EWCGEquitableArenaItemShowType
{
    NONE = 0,
    WIN,         //显示胜利
    LOSE         //显示失败
}
