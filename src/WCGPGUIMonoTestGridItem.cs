/*
 * Test grid row that holds a single text reference.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoTestGridItem : _TALUGUIMonoGridItem {
    public Text info;
}
