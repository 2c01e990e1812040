/*
 * Grid item with one image for the surrendered state and one for the not-surrendered state.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoBattleSurrenderGridItem : _TALUGUIMonoGridItem {
    public Image surrenderStateImage;
    public Image unsurrenderStateImage;
}
