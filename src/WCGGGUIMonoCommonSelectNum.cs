/*
 * Quantity picker with add-one, max, less-one and min buttons and a count text.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 开包的时候选择个数
public class WCGGGUIMonoCommonSelectNum : _AALBasicUIWndMono
{
    public GameObject btnAddOne;

    public GameObject btnMax;

    public GameObject btnLessOne;

    public GameObject btnMin;

    public Text txtAddNum;
}
