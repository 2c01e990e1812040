/*
 * Runs the operation bar for a team skill that is being used; it lives on the ADDITION layer and
 * is reached through a lazily created singleton. A caller stores the skill item with
 * setCurrentUseTeamSkillObj. showOp then refreshes the icon and the icon-list visibility before
 * scaling the window to 1. refreshSkillProgress fills the cooldown slider and the cost display.
 * Press, begin-drag, drag, end-drag and click on btnDrag are forwarded to the WCGUseSkill
 * singleton. _m_bInDrag is shared between the press, drag and click handlers so that a drag is not
 * also treated as a click. The cancel button and a successful confirm both deselect the skill
 * through the battle bar.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndUseTeamSkillOpBar : _AWCGGGUIBasicWnd<WCGGGUIMonoUseTeamSkillOpBar>
{
    public WCGGGUIWndUseTeamSkillOpBar() :
        base(GarvaFen.EALUIWndLayer.ADDITION)
    {}

    public static WCGGGUIWndUseTeamSkillOpBar instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndUseTeamSkillOpBar();
            }
            return _g_instance;
        }
    }
    private static WCGGGUIWndUseTeamSkillOpBar _g_instance = new WCGGGUIWndUseTeamSkillOpBar();

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoUseTeamSkillOpBar.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoUseTeamSkillOpBar.objName; }
    }

    protected override ALResourceCore _resourceCore{
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {}

    protected override void _onHideWnd()
    {}

    /// <summary>
    /// Unlike _onDiscard, reset keeps both wrapper references so the same objects serve the next
    /// showing.
    /// </summary>
    protected override void _onReset()
    {
        if(null != _m_sSkillIcon)
        {
            _m_sSkillIcon.discardTexture();
        }

        if (null != _m_wCostItemWnd)
        {
            _m_wCostItemWnd.discard();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_sSkillIcon)
        {
            _m_sSkillIcon.discard();
        }
        _m_sSkillIcon = null;

        if (null != _m_wCostItemWnd)
        {
            _m_wCostItemWnd.discard();
        }
        _m_wCostItemWnd = null;

        _m_wCurTeamSkillItem = null;
    }

    //UI组件
    private WCGGGUIWndCommonBattleResItem _m_wCostItemWnd;
    private WCGGuiWndSprite _m_sSkillIcon;
    /// <summary>
    /// All five pointer handlers are bound to the same btnDrag object, so one gesture can raise
    /// press, drag and click callbacks in turn.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if(null != wnd.monoCostResItem)
        {
            _m_wCostItemWnd = new WCGGGUIWndCommonBattleResItem(wnd.monoCostResItem);
        }

        if (null != wnd.skill_icon)
        {
            _m_sSkillIcon = new WCGGuiWndSprite(wnd.skill_icon);
        }

        ALUGUICommon.combineBtnClick(wnd.btnDrag, _onClickUse);
        ALUGUICommon.combineDrag(wnd.btnDrag, _onDragSkill);
        ALUGUICommon.combineBtnPress(wnd.btnDrag, _onPressSkill);
        ALUGUICommon.combineBeginDrag(wnd.btnDrag, _onBeginDrag);
        ALUGUICommon.combineEndDrag(wnd.btnDrag, _onEndDrag);

        ALUGUICommon.combineBtnClick(wnd.btnCancel, _onClickCancel);

        _m_wCurTeamSkillItem = null;
    }

    WCGGGUIWndTeamSkillGridItem _m_wCurTeamSkillItem;
    public void setCurrentUseTeamSkillObj(WCGGGUIWndTeamSkillGridItem _item)
    {
        _m_wCurTeamSkillItem = _item;
    }

    /// <summary>
    /// The icon is set only when both the sprite wrapper and a skill item exist. The icon-list
    /// object is shown or hidden from the skill's is_show_use_skill_icon flag.
    /// </summary>
    private void _refreshWnd()
    {
        if (null != _m_sSkillIcon
            && null != _m_wCurTeamSkillItem)
        {
            _m_sSkillIcon.setTexture(_m_wCurTeamSkillItem.SkillObj.SkillRef.skill_icon);
        }

        if(null != wnd
            && null != _m_wCurTeamSkillItem
            && null != _m_wCurTeamSkillItem.SkillObj
            && null != _m_wCurTeamSkillItem.SkillObj.SkillRef)
        {
            ALUGUICommon.setGameObjEnable(wnd.show_use_skill_icon_list, _m_wCurTeamSkillItem.SkillObj.SkillRef.is_show_use_skill_icon);
        }
    }

    /// <summary>
    /// Does nothing while the window is hidden. The cost group is hidden when the skill can be used
    /// for free. A reset_cost of 0 shows the translated free label. Any other value is divided by
    /// 100 and cast to int, so 250 shows as 2.
    /// </summary>
    public void refreshSkillProgress()
    {
        if (null == wnd
            || false == isShow)
        {
            return;
        }

        if(null != _m_wCurTeamSkillItem)
        {
            ALUGUICommon.setSliderScale(wnd.skill_progress, _m_wCurTeamSkillItem.SkillObj.cdProgress);

            ALUGUICommon.setGameObjEnable(wnd.cost_go, !_m_wCurTeamSkillItem.SkillObj.CanFreeUse());

            if(null != _m_wCostItemWnd)
            {
                if(0 == _m_wCurTeamSkillItem.SkillObj.reset_cost)
                {
                    _m_wCostItemWnd.setResItem(null, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*FREE"),string.Empty);
                }
                else
                {
                    _m_wCostItemWnd.setBattleResItem(_m_wCurTeamSkillItem.SkillObj.costType, (int)(_m_wCurTeamSkillItem.SkillObj.reset_cost / 100), string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Only toggles the cancel button's active state; its click handler stays bound.
    /// </summary>
    public void showCancelButton(bool _show)
    {
        if(null == wnd)
        {
            return;
        }

        ALUGUICommon.setGameObjEnable(wnd.btnCancel, _show);
    }

    public void setWndPosByWorldPos(Vector3 _worldPos)
    {
        if(null == wnd
            || false == isShow)
        {
            return;
        }

        Vector2 _screenPos = WCGCameraController.instance.controlCamera.WorldToScreenPoint(_worldPos);
        Vector2 _swapVec2 = _AALMonoMain.instance.swapUIVector(_screenPos);

        ALUGUICommon.setUIPos(wnd.wndRect, _swapVec2);
    }

    //事件处理
    private bool _m_bInDrag;
    /// <summary>
    /// The skill is deselected in the battle bar only when ConfirmSkill returns true; on false the
    /// selection stays.
    /// </summary>
    private void _onClickUse(GameObject obj)
    {
        do{
            if (_m_bInDrag)
            {
                break;
            }

            if(null == _m_wCurTeamSkillItem)
            {
                break;
            }

            if(true == WCGSingleton<WCGUseSkill>.instance.ConfirmSkill())
            {
                WCGGGUIWndBattleBar.instance.disSelectSkill(_m_wCurTeamSkillItem);
            }

        }while(false);
    }
    private void _onDragSkill(Vector2 _screenPos)
    {
        do
        {
            _m_bInDrag = true;
            WCGSingleton<WCGUseSkill>.instance.dragSkill(_screenPos);

        } while (false);
    }
    /// <summary>
    /// When arg1 is true the drag flag is reset. Otherwise any actor tooltip that is open is
    /// hidden. AddOpSerialize runs in both cases.
    /// </summary>
    private void _onPressSkill(bool arg1, UnityEngine.EventSystems.PointerEventData arg2)
    {
        do
        {
            if (true == arg1)
            {
                _m_bInDrag = false;
            } 
            else
            {
                if(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.isEntered)
                {
                    _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.hideTip();
                }
            }

            WCGSingleton<WCGUseSkill>.instance.AddOpSerialize();
        } while (false);
    }

    private void _onBeginDrag(Vector2 obj)
    {
        do
        {
            WCGSingleton<WCGUseSkill>.instance.StartDragSkill();

        } while (false);
    }

    private void _onEndDrag(Vector2 obj)
    {
        do
        {
            WCGSingleton<WCGUseSkill>.instance.EndDragSkill();

        } while (false);
    }

    /// <summary>
    /// Without a current skill item the click is ignored.
    /// </summary>
    private void _onClickCancel(GameObject _go)
    {
        do
        {
            if(null == _m_wCurTeamSkillItem)
            {
                break;
            }

            WCGGGUIWndBattleBar.instance.disSelectSkill(_m_wCurTeamSkillItem);

        } while (false);
    }

    public void hideOp()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, 0);
    }

    /// <summary>
    /// The refresh runs before the scale goes back to 1 so that the first visible frame already
    /// shows the current skill.
    /// </summary>
    public void showOp()
    {
        if (null == wnd)
        {
            return;
        }
        _refreshWnd();

        ALUGUICommon.setUIObjScale(wnd, 1);
    }
}
