using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;
using WCGPB;

/// <summary>
/// Container of kill-streak grid items; adds no members of its own.
/// </summary>
public class WCGGGUIMomoBattleContinueKillGrid: _TALUGUIMonoContainerWnd< WCGGGUIMonoBattleContinueKillGridItemWnd > {
}
