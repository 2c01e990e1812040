using UnityEngine;
using GarvaFen;

//回放战绩界面
public class WCGGGUIMonoRecordOpponent : _AALBasicUIWndMono {
    //玩家头像
    public WCGGGUIMonoPlayerIcon monoPlayerIcon;
    //等级信息
    public WCGGGUIMonoGradeIcon monoGradeIcon;
    //普通单位显示
    public WCGGGUIMonoLivePlayerInfoActorGrid normalActorGrid;
    //英雄显示
    public WCGGGUIMonoLivePlayerInfoActorGrid heroGrid;

}//WCGGGUIMonoRecordOpponent
