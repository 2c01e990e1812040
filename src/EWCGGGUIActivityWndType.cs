/*
 * Activity window layouts, with DEFAULT as zero plus one grid template.
 */
using UnityEngine;

public enum EWCGGGUIActivityWndType
{
    DEFAULT = 0,
    STEP_TEMPLETE_GRID
}
