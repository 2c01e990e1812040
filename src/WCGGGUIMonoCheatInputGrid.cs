using GarvaFen;
using UnityEngine;
using UnityEngine.UI;
using L_CSV;

/// <summary>
/// Container of console input items.
/// </summary>
public class WCGGGUIMonoCheatInputGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCheatInputItem>{
}
