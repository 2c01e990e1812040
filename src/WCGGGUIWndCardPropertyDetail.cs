/*
 * Popup showing how a hero's attack or defense type fares against each opposing type.
 * showWnd(actorRef, panelProperty) fills the icon and the rows before calling the base showWnd:
 * for ATK it walks the defense type table, and for ARMOR the attack type table, filling one row
 * per non-zero type with its translated name, icon and damage factor. Row wrappers are created
 * once in _onWndInitDone from the mono's item list. The close button rolls back the UI queue at
 * most once per whole second of real time.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 英雄面板攻击or防御属性详情界面
/// </summary>
public class WCGGGUIWndCardPropertyDetail : _AWCGGGUIBasicWnd<WCGGGUIMonoCardPropertyDetail>
{
    // 图标
    private WCGGuiWndSprite _m_wWndIcon = null;
    // 攻防加成列表
    private WCGGGUIWndCardPropertyDetailItem[] _m_wAtk_Def_Factor_Item = null;

    /// <summary>
    /// Whole-second timestamp, from truncated realtimeSinceStartup, that a close click must exceed
    /// to be accepted.
    /// </summary>
    private long nextClickTime = 0;
    //---------------------------------------------------------

    // 单例构造函数
    protected WCGGGUIWndCardPropertyDetail() : base(EALUIWndLayer.ADDITION)
    {
    }
    // 单实例
    public static WCGGGUIWndCardPropertyDetail instance
    {
        get
        {
            if (_g_instance == null)
                _g_instance = new WCGGGUIWndCardPropertyDetail();
            return _g_instance;
        }
    }
    private static WCGGGUIWndCardPropertyDetail _g_instance = new WCGGGUIWndCardPropertyDetail();

    //---------------------------------------------------------

    // 窗口mono对象的打包路径,必须重载
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoCardPropertyDetail.assetPath;
        }
    }
    // mono游戏物体名称,必须重载
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoCardPropertyDetail.objName;
        }
    }
    // 场景资源核心库,必须重载
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }
    // 显示窗口回调虚拟函数
    protected override void _onShowWnd()
    {
    }
    // 隐藏窗口回调虚拟函数
    protected override void _onHideWnd()
    {
    }
    // 重置窗口数据回调虚拟函数
    protected override void _onReset()
    {
        // Reset clears the icon texture and every row; null slots left by missing mono items are
        // skipped.
        if (null != _m_wWndIcon)
            _m_wWndIcon.discardTexture();

        if (null != _m_wAtk_Def_Factor_Item)
        {
            WCGGGUIWndCardPropertyDetailItem item = null;

            for (int i = 0; i < _m_wAtk_Def_Factor_Item.Length; ++i)
            {
                item = _m_wAtk_Def_Factor_Item[i];
                if (null == item)
                    continue;

                item.resetWnd();
            }
        }
    }
    // 销毁窗口数据回调虚拟函数
    protected override void _onDiscard()
    {
        if (null != _m_wWndIcon)
            _m_wWndIcon.discard();
        _m_wWndIcon = null;


        if (null != _m_wAtk_Def_Factor_Item)
        {
            WCGGGUIWndCardPropertyDetailItem item = null;

            for (int i = 0; i < _m_wAtk_Def_Factor_Item.Length; ++i)
            {
                item = _m_wAtk_Def_Factor_Item[i];
                if (null == item)
                    continue;

                item.discard();
            }
        }
    }
    // 初始化mono对象完成回调函数
    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        // 初始化图片
        if (null != wnd.imgIcon)
            _m_wWndIcon = new WCGGuiWndSprite(wnd.imgIcon);

        // 初始化攻防的每一个Item
        if (null != wnd.atk_def_factor_list)
        {
            // The wrapper array matches the mono list length so indexes line up; null mono entries
            // leave null slots.
            int _iCount = wnd.atk_def_factor_list.Length;

            // 初始化长度
            _m_wAtk_Def_Factor_Item = new WCGGGUIWndCardPropertyDetailItem[_iCount];
            {
                WCGGGUIMonoCardPropertyDetailItem _wItem;

                for (int i = 0; i < _iCount; ++i)
                {
                    _wItem = wnd.atk_def_factor_list[i];
                    if (null == _wItem)
                        continue;

                    _m_wAtk_Def_Factor_Item[i] = new WCGGGUIWndCardPropertyDetailItem(_wItem);
                }
            }
        }

        // 初始化界面事件回调
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
    }

    //---------------------------------------------------------

    // 设置数据并显示节点
    public void showWnd(WCGActorRefObj _actorRef, ActorPanelProperty _panelProperty)
    {
        // Rows are filled only once init has created them; the base showWnd runs either way.
        if (null != _m_wAtk_Def_Factor_Item)
            _setCardPropertyDetail(_actorRef, _panelProperty);

        base.showWnd();
    }

    // 设置window的位置
    private void _setWndPos(Vector2 _screenPos)
    {
        if (null == wnd)
            return;

        // Converts a screen point into the window's local space using the full-canvas camera, then
        // lifts it 200 units before placing the panel.
        Vector2 _localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            wnd.gameObject.GetComponent<RectTransform>(),
            _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera,
            out _localPos);
        _localPos.Set(_localPos.x, _localPos.y + 200f);

        // 设置攻防窗口的位置
        ALUGUICommon.setUIPos(wnd.wndRect, _localPos);
    }

    // 设置英雄攻防属性
    private void _setCardPropertyDetail(WCGActorRefObj _actorRef, ActorPanelProperty _panelProperty)
    {
        // With missing actor or panel data the window is reset, and showWnd still shows it empty.
        if (_actorRef == null || _panelProperty == null)
        {
            resetWnd();
            return;
        }

        // 设置属性图标
        if (_m_wWndIcon != null)
            _m_wWndIcon.setTexture(WCGGUICommon.getIconSpriteIndex(_panelProperty.propertyRef, _actorRef));

        // 设置攻击力或防御力加成
        EWCGPropertyType _actorProperty = _panelProperty.actorProperty;
        // 攻击属性详情
        if (_actorProperty == EWCGPropertyType.ATK)
        {
            // Only ATK and ARMOR fill rows; other property types update the icon alone and leave
            // the rows as they were.
            _showAtkDetailList(_actorRef, _actorProperty);
        }
        // 防御属性详情
        else if (_actorProperty == EWCGPropertyType.ARMOR)
        {
            _showDefDetailList(_actorRef, _actorProperty);
        }
    }

    // 设置英雄攻击详情
    private void _showAtkDetailList(WCGActorRefObj _actorRef, EWCGPropertyType _actorProperty)
    {
        // _index counts filled rows separately from i, so skipped table entries leave no gaps.
        // Example: table [type 0, A, B, C] with 2 rows fills rows 0 and 1 with A and B and stops
        // before C.
        int _index = 0;
        WCGDefenceTypeRefObj _defRef = null;

        // 以防御关系表为基准
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.defenceRefList.Count; ++i)
        {
            _defRef = WCGSingleton<WCGRefCoreMgr>.instance.defenceRefList[i];
            // Entries that are null or have defence_type 0 are skipped and use no row.
            if (_defRef == null || _defRef.defence_type == 0)
                continue;

            // Filling stops once every row is used; each factor is the actor's attack type against
            // this defense type, truncated to int.
            if (_index >= _m_wAtk_Def_Factor_Item.Length)
                break;

            // 取出攻防加成数据
            _m_wAtk_Def_Factor_Item[_index].setDatailInfo(_actorProperty,
              WCGSingleton<WCGTextTranslate>.instance.getLanguage(_defRef.name),
              _defRef.icon,
              (int)WCGBattleCommon.GetDamageFactor(_actorRef.attack_type, _defRef.defence_type),
              wnd.colorCfgList);

            ++_index;
        }
    }

    // 设置英雄防御详情
    private void _showDefDetailList(WCGActorRefObj _actorRef, EWCGPropertyType _actorProperty)
    {
        int _index = 0;
        WCGAttackTypeRefObj _atkRef = null;

        // 以攻击关系表为基准
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.atkRefList.Count; ++i)
        {
            _atkRef = WCGSingleton<WCGRefCoreMgr>.instance.atkRefList[i];
            // Entries that are null or have attack_type 0 take no row.
            if (_atkRef == null || _atkRef.attack_type == 0)
                continue;

            // Roles are reversed from the attack list: each factor is this attack type against the
            // actor's defense type, truncated to int.
            if (_index >= _m_wAtk_Def_Factor_Item.Length)
                break;

            // 取出攻防加成数据
            _m_wAtk_Def_Factor_Item[_index].setDatailInfo(_actorProperty,
              WCGSingleton<WCGTextTranslate>.instance.getLanguage(_atkRef.name),
              _atkRef.icon,
              (int)WCGBattleCommon.GetDamageFactor(_atkRef.attack_type, _actorRef.defense_type),
              wnd.colorCfgList);

            ++_index;
        }
    }

    //---------------------------------------------------------

    // 关闭详情界面
    private void _onClickCloseBtn(GameObject _go)
    {
        // Example: a click at 3.4 s passes (3 > 0) and sets the next time to 4; clicks up to 4.99
        // s truncate to 4 and are ignored, and one at 5.0 s goes through.
        if ((long)Time.realtimeSinceStartup > nextClickTime)
        {
            nextClickTime = (long)Time.realtimeSinceStartup + 1;
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        }
    }

    //---------------------------------------------------------
}
