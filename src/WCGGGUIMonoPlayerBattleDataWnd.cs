/*
 * Declares a hero data view with icons, graying targets, a revive countdown, per-state views,
 * skill, energy and cooldown images and blood bars. Also declares a battle data view that holds a
 * PlayerDataItem list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using UnityEngine.EventSystems;

//英雄界面条目
public class WCGGGUIMonoPlayerHeroDataWnd : _AALBasicUIWndMono {
    public RawImage rImagIcon;
    //灰度的东西
    public List<MaskableGraphic> grayImgList;
    //英雄图标
    public Image imagHeroIcon;
    //复活倒计时
    public Text reliveCountDownText;
    //不同状态的显示
    public List<WCGGGUIMonoHeroStateUI> stateInfoList;
    //技能listgo
    public GameObject skillGo;
    //技能图标
    public Image imgSkill;
    //能量区域
    public Image imgEnergyRate;
    //cd区域
    public Image imgCDProgress;
    //技能冷却蒙版
    public GameObject sfx_skillready_go;
    //血条
    public RectTransform rectBloodBar;
    public RectTransform sldBloodBar;
    public RectTransform sldBlood_shield;

    //对应状态显示
    public WCGGGUIMonoHeroStateUI getStateInfo( EWCGHeroState _state ) {
        // Returns the first stateInfoList entry whose state equals _state, or null if there is
        // none. Neither the list nor its entries are null-checked, so all of them must be assigned
        // before a lookup.
        for( int i = 0; i < stateInfoList.Count; i++ ) {
            if( stateInfoList[i].state == _state ) {
                return stateInfoList[i];
            }
        }
        return null;
    }
}

//战斗数据
public class WCGGGUIMonoPlayerBattleDataWnd : _AALBasicUIWndMono {
    public List<PlayerDataItem> playerDataList;
}
