/*
 * Panel entry with go-to and show-prefab buttons, a name text, a function image group and a
 * uniform reward item group.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoGrowUpProgressNodeGoToPanelItem : _AALBasicUIWndMono
{
    public GameObject btnGoTo;
    public GameObject btnShowPrefab;
    public Text txtName;
    public GameObject goFunc;
    public RawImage imgFunc;
    public GameObject goUniform;
    public WCGGGUIMonoTaskRewardItem monoUniform;
}
