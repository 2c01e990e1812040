/*
 * Grid item with a property name text and a property value text.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardSkinAddProperItem : _TALUGUIMonoGridItem {
    public Text propertyText;
    public Text propertyValueText;
}
