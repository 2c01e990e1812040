/*
 * Chapter page container typed to WCGGGUIMonoNewPVEChapterPageLevel items, adding nothing to its
 * base.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoNewPVEChapterPageGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoNewPVEChapterPageLevel> {

}
