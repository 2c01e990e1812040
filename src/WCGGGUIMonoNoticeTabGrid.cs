/*
 * Container of notice tab items, adding nothing to its base.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;


public class WCGGGUIMonoNoticeTabGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoNoticeTabItem>
{
}
