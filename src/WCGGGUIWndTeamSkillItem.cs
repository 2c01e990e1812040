/*
 * Drives one grid item that shows a team skill: its icon, translated name, cost and a use marker,
 * plus details and use buttons that report through two assignable callbacks. initItem fills the
 * view from a TeamSkillObj's SkillRef. The callbacks receive the item itself, so the owner can
 * call getTeamSkillObj. The icon sprite is created in _onWndInitDone, and setTeamSkillIcon does
 * nothing before that. Reset releases only the icon texture, while discard drops the sprite,
 * callbacks and skill.
 */
using UnityEngine;
using System;
using GarvaFen;

public class WCGGGUIWndTeamSkillItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoTeamSkillItem>
{
    private WCGGuiWndSprite _m_wTeamSkillIcon;                                                                  //技能图标
    private TeamSkillObj _m_tTeamSkillObj;																	//队伍技对象
    private Action<WCGGGUIWndTeamSkillItem> _m_aClickItemDetDelegate;                                           //详情按钮回调
    private Action<WCGGGUIWndTeamSkillItem> _m_aClickUseItemDelegate;                                           //使用按钮回调

    public WCGGGUIWndTeamSkillItem(WCGGGUIMonoTeamSkillItem _wnd)
        : base(_wnd)
    {
    }

    #region 对外部公布的属性
    /// <summary>
    /// Each callback is a single slot set by assignment, so a new value replaces the old one
    /// instead of adding to it.
    /// </summary>
    public Action<WCGGGUIWndTeamSkillItem> ClickItemDetDelegate
    {
        get { return _m_aClickItemDetDelegate; }
        set { _m_aClickItemDetDelegate = value; }
    }
    public Action<WCGGGUIWndTeamSkillItem> ClickUseItemDelegate
    {
        get { return _m_aClickUseItemDelegate; }
        set { _m_aClickUseItemDelegate = value; }
    }
    #endregion

    #region 回调函数
    protected override void _onDiscard()
    {
        if (_m_wTeamSkillIcon != null)
        {
            _m_wTeamSkillIcon.discard();
        }
        _m_wTeamSkillIcon = null;
        _m_aClickItemDetDelegate = null;
        _m_aClickUseItemDelegate = null;
        _m_tTeamSkillObj = null;
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
        if (_m_wTeamSkillIcon != null)
        {
            // Only the icon texture is released; the sprite wrapper stays for reuse, unlike in
            // discard.
            _m_wTeamSkillIcon.discardTexture();
        }
    }
    protected override void _onShowWnd()
    {
    }
    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        _m_wTeamSkillIcon = new WCGGuiWndSprite(wnd.imgIcon);

        //点击详情按钮事件
        ALUGUICommon.combineBtnClick(wnd.btnDetails, _onClickTeamSkillDetails);
        //点击使用按钮事件
        ALUGUICommon.combineBtnClick(wnd.btnUse, _onClickUseTeamSkill);
    }
    #endregion

    #region 内部行为响应
    private void _onClickTeamSkillDetails(GameObject _go)
    {
        // Nothing happens when no callback is set.
        if (_m_aClickItemDetDelegate != null)
        {
            _m_aClickItemDetDelegate(this);
        }
    }
    private void _onClickUseTeamSkill(GameObject _go)
    {
        if (_m_aClickUseItemDelegate != null)
        {
            _m_aClickUseItemDelegate(this);
        }
    }
    #endregion

    //对外接口
    #region
    public TeamSkillObj getTeamSkillObj()
    {
        return _m_tTeamSkillObj;
    }

    public void initItem(TeamSkillObj _teamskillObj)
    {
        // A null skill leaves the item's previous content and use marker unchanged.
        if (_teamskillObj == null)
            return;
        _m_tTeamSkillObj = _teamskillObj;
        // Without a SkillRef, only the use marker is reset.
        if (_m_tTeamSkillObj != null && _m_tTeamSkillObj.SkillRef != null)
        {
            setTeamSkillIcon(_m_tTeamSkillObj.SkillRef.skill_icon);
            setTeamSkillName(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_tTeamSkillObj.SkillRef.name));
            if (_m_tTeamSkillObj.SkillRef.reset_cost != null)
            {
                // CDIndex counts from 1 and is clamped to the cost list. With 3 costs, CDIndex 0
                // shows entry 0 and CDIndex 5 shows entry 2.
                int _index = Mathf.Clamp(_m_tTeamSkillObj.CDIndex, 1, _m_tTeamSkillObj.SkillRef.reset_cost.Count);
                setTeamSkillExpendNum(_m_tTeamSkillObj.SkillRef.reset_cost[_index-1].produce_cost.ToString());
            }
        }
        // Every init with a skill hides the use marker.
        setUseTeamSkill(false);
    }
    /// <summary>
    /// 设置图标路径
    /// </summary>
    public void setTeamSkillIcon(WCGGSpriteIndex _icon)
    {
        if (_icon != null && _m_wTeamSkillIcon!=null)
        {
            _m_wTeamSkillIcon.setTexture(_icon);
        }
    }
    /// <summary>
    /// 设置技能名
    /// </summary>
    public void setTeamSkillName(string _name)
    {
        // A null name is ignored and the previous text stays.
        if (null != wnd && _name!=null)
        {
            ALUGUICommon.setLabelTxt(wnd.txtName, _name);
        }
    }
    /// <summary>
    /// 设置技能消耗文本
    /// </summary>
    public void setTeamSkillExpendNum(string _expendNum)
    {
        // Unlike the name, the cost text is passed on as given, even when it is null.
        if (null != wnd)
        {
            ALUGUICommon.setLabelTxt(wnd.txtExpend, _expendNum);
        }
    }
    /// <summary>
    /// 设置使用提示文本开关
    /// </summary>
    public void setUseTeamSkill(bool _isUse)
    {
        if (null != wnd)
        {
            ALUGUICommon.setGameObjEnable(wnd.goUse, _isUse);
        }
    }
    #endregion
}
