/*
 * Container of battle task items, plus a time value used when items are discarded.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoBattleTaskPanl : _TALUGUIMonoContainerWnd<WCGGGUIMonoBattleTaskItem> {
    public float TaskItemDiscardTime;

}
