using GarvaFen;

/// <summary>
/// An entry of the red packet list (the red packet window's grid item).
/// </summary>
public class WCGGGUIMonoRedPacketItem : _AALBasicUIWndMono
{
}
