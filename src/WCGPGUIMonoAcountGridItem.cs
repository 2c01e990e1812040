/*
 * Account row holding its text, a btnAcount button and a delete button.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGPGUIMonoAcountGridItem : _TALUGUIMonoGridItem {
    public GameObject btnAcount;
    public GameObject btnDel;

    public Text txtAcount;
}
