/*
 * A container over WCGGGUIMonoBattleContinueKillGridItemWnd items that adds no members.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;

public class WCGGGUIMomoBattleContinueKillGrid: _TALUGUIMonoContainerWnd< WCGGGUIMonoBattleContinueKillGridItemWnd > {
}
