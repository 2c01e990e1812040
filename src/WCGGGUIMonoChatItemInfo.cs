/*
 * One chat message view: sender icon and background, name, id, level and sex texts, grade icon,
 * content and time texts, and a small horn rect. It also holds select and play-audio buttons, four
 * show and hide lists for audio states, an audio time text and an unread mark.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoChatItemInfo : _TALUGUIMonoGridItem{
    public RawImage imgIcon;
    public RawImage imgIconBgk;
    public Text txtPlayerName;
    public Text txtPlayerId;
    public Text txtPlayerLevel;
    public Text txtPlayerSex;
    public WCGGGUIMonoGradeIcon monoGradeIcon;

    public Text txtContent;
    public Text txtTime;

    public RectTransform rectSmallHorn;

	public GameObject btnSelect;
    public GameObject btnPlayAudio;
    public List<GameObject> audioChatShow;
    public List<GameObject> audioChatHide;
    public List<GameObject> audioPlayShow;
    public List<GameObject> audioPlayHide;
    public Text txtAudioTime;

    public GameObject unreadMark;
}
