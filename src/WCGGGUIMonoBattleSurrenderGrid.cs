/*
 * Container of surrender grid items; all behaviour comes from the generic container base.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoBattleSurrenderGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoBattleSurrenderGridItem> {
}
