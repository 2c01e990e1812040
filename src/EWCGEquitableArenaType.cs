/*
 * Two arena kinds, normal and super, with NONE as the zero default.
 */
using UnityEngine;

public enum EWCGEquitableArenaType
{
    NONE=0,
    EQ_NORMAL,       //普通擂台
    EQ_SUPER         //奇迹擂台
}
