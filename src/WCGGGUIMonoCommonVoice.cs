/*
 * Voice controls: an enable node plus paired on and off buttons for the speaker and the
 * microphone.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCommonVoice : _AALBasicUIWndMono
{
    public GameObject GoEnableVoice; //音量调整label
    public GameObject btnSpeakerOn; // 扬声器打开按钮
    public GameObject btnSpeakerOff; // 扬声器关闭按钮
    public GameObject btnMicroOn; // 麦克风打开按钮
    public GameObject btnMicroOff; // 麦克风关闭按钮
}
