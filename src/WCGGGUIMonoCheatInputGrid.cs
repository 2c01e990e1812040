using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Container window whose items are WCGGGUIMonoCheatInputItem rows.
/// </summary>
public class WCGGGUIMonoCheatInputGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCheatInputItem>{
}
