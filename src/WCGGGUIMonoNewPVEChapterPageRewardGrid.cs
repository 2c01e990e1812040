/*
 * Container of chapter reward entries, adding only a close mask object to its base.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoNewPVEChapterPageRewardGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoNewPVEChapterPageRewardGridItem> {

    public GameObject closeMask;

}
