/*
 * Two kinds of flying object; TASK_ACTIVE, being zero, is the default.
 */
using UnityEngine;

public enum EWCGFlyGoType
{
    TASK_ACTIVE = 0,
    GOLD, 
}
