/*
 * Top bar entry for one camp. It holds the head button and image, the surrender mark, the player
 * name, the chat and score animators and texts, the kill animation and count, a unit type, and
 * view-type object info.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoTopBarCampObjDate : _AALBasicUIWndMono {

    public GameObject headBtn;
    public GameObject giveUpPic; // 投降状态的标识
    public Image head;
    public Text playerName;
    public Animator chatAnim;
    public Animator scoreAnim;
    public Animation actorKillAnim; // 战车阵亡播放的动画
    public Text chatText;
    public EWCGActorUnitType tipUnitType;
    public Text ScoreText;
    public List<WCGBattleWndViewTypeGOInfo> viewTypeGoInfoList;
    public float AnimDisableTime;
    public Text campKillNum;
}
