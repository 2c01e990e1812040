/*
 * Names four directions plus NONE, the enum's zero default value.
 */
using UnityEngine;

public enum EWCGGGUIDragDirection {
    NONE,
    UP,
    DOWN,
    LEFT,
    RIGHT,
}
