/*
 * Container of progress nodes, with an extra list of node items in monoTempList.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoGrowUpProgressNodeGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoGrowUpProgressNodeItem>
{
    public List<WCGGGUIMonoGrowUpProgressNodeItem> monoTempList;
}
