/*
 * Grid item showing one resource, as a number text and an icon.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCardDetailResItem : _TALUGUIMonoGridItem
{
    public Text ResNumText;
    public Image ResIcon;
}
