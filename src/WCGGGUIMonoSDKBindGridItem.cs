/*
 * Grid cell with a login icon image, a name text and a login button.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;
public class WCGGGUIMonoSDKBindGridItem : _TALUGUIMonoGridItem {

    public Image imgLoginIcon;
    public Text txtName;
    public GameObject btnLogin;
}
