/*
 * Shows frame rate and ping on the battle screen. ChgPing reads Unity's internet reachability on
 * every call. With no network it hands off to ChgNoNet. On Wi-Fi/LAN or on carrier data it shows
 * the matching branch node and, inside that branch, only the entries whose ping state equals the
 * given one. It then writes the ping text and tints the listed graphics by state. ChgFps only
 * formats the fps text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using GarvaFen;

#region WCGGGUIPingStateToGoPair
/// <summary>
/// Links one ping state to the object shown for it; instances are filled in the inspector lists
/// below.
/// </summary>
[Serializable]
public class WCGGGUIPingStateToGoPair{
    public EWCGPingState state;
    public GameObject goShow;
}
#endregion

public class WCGGGUIMonoBattleFpsAndPing : _AALBasicUIWndMono {

    // 需要改变颜色的图片
    public List<Graphic> chgColorGraphicList;

    // ping值的颜色
    public Color colorHightPing;
    public Color colorMidPing;
    public Color colorLowPing;

    // fps和ping的显示文本
    public Text fpsText;
    public Text pingText;

    // Wifi下的节点
    public GameObject goWifi;
    // 运营商下的节点
    public GameObject goCarrier;
    // 没网的节点
    public GameObject goNoNet;

    // wifi下Ping相关的显示节点
    public List<WCGGGUIPingStateToGoPair> stateToGoPairListInWifi;

    // 运营商下Ping相关的显示节点
    public List<WCGGGUIPingStateToGoPair> stateToGoPairListInCarrier;

    /// <summary>
    /// 改变fps的相关的显示
    /// </summary>
    public void ChgFps(int _fps, string _format){
        // _format is a composite format string with the fps as {0}; for example "{0} FPS" with 60
        // gives "60 FPS".
        ALUGUICommon.setLabelTxt(fpsText, string.Format(_format, _fps));
    }

    /// <summary>
    /// 改变Ping值的显示
    /// </summary>
    public void ChgPing(EWCGPingState _state, long _ping, string _format){
        // Returning here skips the ping text and color updates; ChgNoNet clears the ping label
        // instead.
        if (NetworkReachability.NotReachable == Application.internetReachability)
        {
            ChgNoNet();
            return;
        }

        // Unity reports Wi-Fi and cable as ReachableViaLocalAreaNetwork, so both use the Wi-Fi
        // node and list.
        if (NetworkReachability.ReachableViaLocalAreaNetwork == Application.internetReachability)
        {
            ALUGUICommon.setGameObjEnable(goWifi, true);
            ALUGUICommon.setGameObjEnable(goCarrier, false);
            ALUGUICommon.setGameObjEnable(goNoNet, false);
            if (null != stateToGoPairListInWifi)
            {
                for (int i = 0; i < stateToGoPairListInWifi.Count; ++i)
                {
                    if (null == stateToGoPairListInWifi[i])
                        continue;

                    // Each entry is shown only when its state matches. Several entries with that
                    // state are all shown, and none is shown if no entry matches.
                    ALUGUICommon.setGameObjEnable(stateToGoPairListInWifi[i].goShow, stateToGoPairListInWifi[i].state == _state);
                }
            }
        }
        else if (NetworkReachability.ReachableViaCarrierDataNetwork == Application.internetReachability)
        {
            ALUGUICommon.setGameObjEnable(goWifi, false);
            ALUGUICommon.setGameObjEnable(goCarrier, true);
            ALUGUICommon.setGameObjEnable(goNoNet, false);
            if (null != stateToGoPairListInCarrier)
            {
                for (int i = 0; i < stateToGoPairListInCarrier.Count; ++i)
                {
                    if (null == stateToGoPairListInCarrier[i])
                        continue;

                    ALUGUICommon.setGameObjEnable(stateToGoPairListInCarrier[i].goShow, stateToGoPairListInCarrier[i].state == _state);
                }
            }
        }

        ALUGUICommon.setLabelTxt(pingText, string.Format(_format, _ping));

        // Low and Hight get their own colors; any other state falls to the mid color.
        if (_state == EWCGPingState.Low)
        {
            ALUGUICommon.setUIObjColor(chgColorGraphicList, colorLowPing);
        }
        else if (_state == EWCGPingState.Hight)
        {
            ALUGUICommon.setUIObjColor(chgColorGraphicList, colorHightPing);
        }
        else
        {
            ALUGUICommon.setUIObjColor(chgColorGraphicList, colorMidPing);
        }
    }

    /// <summary>
    /// 没网样式
    /// </summary>
    public void ChgNoNet(){
        ALUGUICommon.setGameObjEnable(goWifi, false);
        ALUGUICommon.setGameObjEnable(goCarrier, false);
        ALUGUICommon.setGameObjEnable(goNoNet, true);

        // Only the ping text is cleared; the fps text keeps its last value.
        ALUGUICommon.setLabelTxt(pingText, string.Empty);
    }
}
