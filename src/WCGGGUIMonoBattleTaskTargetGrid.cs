/*
 * Container of battle task target items; all behaviour comes from the generic container base.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoBattleTaskTargetGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoBattleTaskTargetItem> {
}
