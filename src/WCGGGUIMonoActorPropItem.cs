/*
 * Shows one EWCGPropertyType value with an icon, a value text and a parent object.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoActorPropItem : _AALBasicUIWndMono
{
    public EWCGPropertyType prop;
    public Image imgPropIcon;
    public Text txtPropValue;
    public GameObject parent;
}
