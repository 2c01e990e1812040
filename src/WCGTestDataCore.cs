/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using UnityEngine;


using GarvaFen;

public class WCGTestDataCore
{
    public WCGTestDataCore()
    { }
}
