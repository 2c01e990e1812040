/*
 * Declares an empty class with no base type, fields or methods.
 */
using UnityEngine;
using GarvaFen;

namespace Assets.Scripts.WCGResScripts.WCGGUIMono.GGUIMono.CommonUI.TechnologyItem
{
    class WCGGGUIMonoCommonTechnologyGridSubItem
    {
    }
}
