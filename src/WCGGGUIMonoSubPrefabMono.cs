/*
 * Basic UI window behaviour with no members of its own.
 */
using GarvaFen;

public class WCGGGUIMonoSubPrefabMono : _AALBasicUIWndMono
{
}
