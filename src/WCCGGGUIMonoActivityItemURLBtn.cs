/*
 * Grid item component holding a URL string and a button object, both set as serialized fields.
 */
using UnityEngine;
using GarvaFen;

public class WCCGGGUIMonoActivityItemURLBtn : _TALUGUIMonoGridItem
{
    public string url;
    public GameObject btn;
}
