using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 队员选择队员信息
/// </summary>
public class WCGGGUIMonoTeamMemberItem : _AALBasicUIWndMono
{
    /// <summary>
    /// 兵种
    /// </summary>
    public WCGGGUIMonoTeamLineupGrid armsGrid;
    /// <summary>
    /// 英雄
    /// </summary>
    public WCGGGUIMonoTeamLineupGrid hearGrid;
    /// <summary>
    /// 玩家头像
    /// </summary>
    public WCGGGUIMonoPlayerIcon playerHead;
    /// <summary>
    /// 玩家名字
    /// </summary>
    public Text txtTeamMemberName;
    /// <summary>
    /// 队员段位Go
    /// </summary>
    public GameObject teamMemberGradeGo;
    /// <summary>
    /// 玩家段位redIcon
    /// </summary>
    public WCGGGUIMonoGradeIcon monoTeamMemberGrade;
    /// <summary>
    /// 敌方玩家名字
    /// </summary>
    public Text txtEnemyMemberName;
    /// <summary>
    /// 敌方队员段位Go
    /// </summary>
    public GameObject enemyTeamMemberGradeGo;
    /// <summary>
    /// 玩家段位redIcon
    /// </summary>
    public WCGGGUIMonoGradeIcon monoEnemyMemberGrade;
    /// <summary>
    /// 是否是准备状态
    /// </summary>
    public GameObject isReadGo;
    /// <summary>
    /// 换人按钮
    /// </summary>
    public GameObject btnChange;
    /// <summary>
    /// 踢人按钮
    /// </summary>
    public GameObject btnKick;
    /// <summary>
    /// Button for swapping this member's position.
    /// </summary>
    public GameObject btnSwitchPos;
    /// <summary>
    /// 开始时隐藏的节点
    /// </summary>
    public GameObject btnAddRobot;
    /// <summary>
    /// 组队阵容
    /// </summary>
    public GameObject goTeamMember;
    /// <summary>
    /// 队长标识
    /// </summary>
    public GameObject goTeamLeaderTag;
    /// <summary>
    /// 非人机选择阵容总节点
    /// </summary>
    public GameObject GoDisableTeamLineup;
    /// <summary>
    /// 人机选择阵容总节点
    /// </summary>
    public GameObject GoEnableTeamLineup;
    /// <summary>
    /// 自己队ICON框颜色
    /// </summary>
    public GameObject GoSelfTeamBg;
    /// <summary>
    /// 敌方战队ICON框颜色
    /// </summary>
    public GameObject GoOtherTeamBg;
    /// <summary>
    /// 选中效果显示节点
    /// </summary>
    public GameObject GoRobotSelect;
    /// <summary>
    /// 自身玩家显示节点
    /// </summary>
    public GameObject selfPlayerShowsGo;
    /// <summary>
    /// 机器人类型
    /// </summary>
    public Text txtRobotPattern;
    /// <summary>
    /// 机器人名称
    /// </summary>
    public Text txtRobotName;
    /// <summary>
    /// 是否掉线
    /// </summary>
    public GameObject GoIsOffLine;
    /// <summary>
    /// 是否空缺
    /// </summary>
    public GameObject GoVacancy;
    /// <summary>
    /// 队员选择出来时展示效果
    /// </summary>
    public Animation aniLineupSelect;
    /// <summary>
    /// 开始倒计时隐藏的GO列表；
    /// </summary>
    public List<GameObject> CountDownStartHideGoList;
    /// <summary>
    /// 种族选择
    /// </summary>
    public WCGGGUIMonoCommonSelectChgItem raceSelect;
    /// <summary>
    /// 难度选择
    /// </summary>
    public WCGGGUIMonoCommonSelectChgItem difficultySelect;
    /// <summary>
    /// 点击可开启语音显示
    /// </summary>
    public GameObject GoEnableVOice;
    /// <summary>
    /// 扩音开启
    /// </summary>
    public GameObject GoSpeakerOn;
    /// <summary>
    /// 扩音关闭
    /// </summary>
    public GameObject GoSpeakerOff;
    /// <summary>
    /// 麦克风开启
    /// </summary>
    public GameObject GoMicroOn;
    /// <summary>
    /// 麦克风关闭
    /// </summary>
    public GameObject GoMicroOff;
    /// <summary>
    /// 队员自己语音波动动画
    /// </summary>
    public Animation aniOtherSpeakerOn;
    /// <summary>
    /// 阵容变化动画展示界面
    /// </summary>
    public GameObject GoLineupChangeAni;
    /// <summary>
    /// 邀请按钮
    /// </summary>
    public GameObject btnInvite;
    /// <summary>
    /// 敌方玩家ICON
    /// </summary>
    public GameObject GoEnemyMemberIcon;
    /// <summary>
    /// 查看玩家详细
    /// </summary>
    public GameObject btnViewDetail;
}
