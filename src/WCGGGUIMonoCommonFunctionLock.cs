/*
 * Extends the common lock widget with a single function type field.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoCommonFunctionLock : WCGGGUIMonoCommonLock
{
    public EWCGFunctionType type;
}
