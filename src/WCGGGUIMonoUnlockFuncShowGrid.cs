/*
 * Container window specialised to hold unlock-function show items; it adds no members of its own.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoUnlockFuncShowGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoUnlockFuncShowItem> {

}
