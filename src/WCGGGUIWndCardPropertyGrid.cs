/*
 * Builds a card's property rows and lays them out in reusable item sub-windows. Each public setter
 * combines the card's base properties, its level additions and any card-up additions in a
 * WCGPropertyContainer. It converts each raw value to a display number and wraps it in an
 * ActorPanelProperty. It stores the resulting list in _m_lShowPropertyList before calling
 * _showPropertyGrid, which reads that field. The detailed list also builds a next-level container
 * to compute each row's gain. The simple list shows only requested types with no gain, and the
 * card-up list keeps only rows whose value changes. Rows are matched to items by index, and items
 * are created on demand and hidden when unused.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;

public class WCGGGUIWndCardPropertyGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCardPropertyItem, WCGGGUIMonoCardPropertyGrid, WCGGGUIWndCardPropertyItem>
{
    /// <summary>
    /// Replaced by each setter call; _showPropertyGrid iterates this field, so it must be assigned
    /// before that call.
    /// </summary>
    private List<ActorPanelProperty> _m_lShowPropertyList;  //根据卡牌等级，特性计算后的最终属性值
    /// <summary>
    /// Item i displays row i; the list only grows during display, and surplus items are hidden
    /// rather than removed.
    /// </summary>
    private List<WCGGGUIWndCardPropertyItem> _m_lItemList; //属性格表

    public WCGGGUIWndCardPropertyGrid(WCGGGUIMonoCardPropertyGrid _containerMono)
        : base(_containerMono)
    {
        _m_lShowPropertyList = null;
        _m_lItemList = new List<WCGGGUIWndCardPropertyItem>();
    }

    protected override WCGGGUIWndCardPropertyItem _createItemWnd(WCGGGUIMonoCardPropertyItem _itemMono)
    {
        return new WCGGGUIWndCardPropertyItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (null != _m_lShowPropertyList)
        {
            _m_lShowPropertyList.Clear();
        }
        if (null != _m_lItemList)
        {
            // After this clear, the next display creates fresh items through addItemWnd instead of
            // reusing the previous ones.
            _m_lItemList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_lShowPropertyList)
        {
            _m_lShowPropertyList.Clear();
        }
        _m_lShowPropertyList = null;
        if (null != _m_lItemList)
        {
            _m_lItemList.Clear();
            _m_lItemList = null;
        }
    }

    protected override void _onWndInitDone()
    {
        _m_lShowPropertyList = new List<ActorPanelProperty>();
    }


    /// <summary>
    /// 设置属性列表
    /// </summary>
    public void setPropertyList(WCGCardInfo _cardInfo, int _showState)
    {
        if (_cardInfo == null)
        {
            return; ;
        }
        _m_lShowPropertyList = _getShowPropertyList(_cardInfo, _showState);
        // The next-level gain and upgrade mark are enabled only while the card is in the
        // WHOLE_CARD_NOT_CARD_UP state.
        _showPropertyGrid(_cardInfo, _m_lShowPropertyList, _cardInfo.CardState == EWCGCradItemState.WHOLE_CARD_NOT_CARD_UP);
    }

    /// <summary>
    /// 设置属性列表 简洁
    /// </summary>
    public void setPropertyListForSimple(WCGCardInfo _cardInfo, List<EWCGPropertyType> _needShowProList)
    {
        if (_cardInfo == null)
        {
            return;
        }
        _m_lShowPropertyList = _getShowPropertyListForSimple(_cardInfo, _needShowProList);
        _showPropertyGrid(_cardInfo, _m_lShowPropertyList, _cardInfo.CardState == EWCGCradItemState.WHOLE_CARD_NOT_CARD_UP);
    }

    /// <summary>
    /// 设置特性属性列表
    /// </summary>
    public void setUpCardPropertyList(WCGCardInfo _cardInfo)
    {
        if (_cardInfo == null)
        {
            return; ;
        }
        // Passing 1 as the show state means only references whose show_state is 1 pass the filter
        // in _getUpCardPropertyList.
        _m_lShowPropertyList = _getUpCardPropertyList(_cardInfo, 1);
        _showPropertyGrid(_cardInfo, _m_lShowPropertyList, true);
    }

    public void openRestrainAttack(EWCGActorPanelPropertyType _actorPanelProType)
    {
        // Only visible items are searched, so this does nothing until a matching row is on screen.
        WCGGGUIWndCardPropertyItem wnd = this._getCardProItemWnd(_actorPanelProType);
        if (wnd == null)
        {
            return;
        }
        // Opens the same detail popup as a tap on that row's icon.
        wnd.clickIconBtn();
    }

    //-------------------------------------------------私有--------------------------------------
    /// <summary>
    /// 显示属性格表
    /// </summary>
    private void _showPropertyGrid(WCGCardInfo _cardInfo, List<ActorPanelProperty> _propertyList, bool _showNextLevelAdd)
    {
        //显示出来
        WCGGGUIWndCardPropertyItem item = null;
        ActorPanelProperty prop = null;
        int i = 0, j = 0;
        // Walks the field, not the _propertyList parameter; every caller passes the same list it
        // has just stored in the field.
        for (i = 0; i < _m_lShowPropertyList.Count; i++)
        {
            prop = _m_lShowPropertyList[i];
            if (i >= _m_lItemList.Count)
            {
                // A failed creation skips that row without incrementing j, so a later row takes
                // the next free item slot and the hide loop starts after the last row actually
                // filled.
                item = addItemWnd();
                if (item == null)
                {
                    continue;
                }
                _m_lItemList.Add(item);

                item.setPropertyItem(_cardInfo.actorRef, prop, _showNextLevelAdd);
            }
            else
            {
                item = _m_lItemList[i];
                // A reused item may have been hidden by an earlier, shorter list, so it is shown
                // again before it is filled.
                item.showWnd();
                item.setPropertyItem(_cardInfo.actorRef, prop, _showNextLevelAdd);
            }
            j++;
        }
        // Hides items left over from a longer previous list, for example items 5 to 7 when 8 exist
        // and 5 rows were filled.
        for (i = j; i < _m_lItemList.Count; i++)
        {
            _m_lItemList[i].hideWnd();
        }
    }

    /// <summary>
    /// 获取显示属性列表 详细
    /// </summary>
    private List<ActorPanelProperty> _getShowPropertyList(WCGCardInfo _cardInfo, int _showState)
    {
        List<ActorPanelProperty> _propertyList = new List<ActorPanelProperty>();
        if (_cardInfo == null || _cardInfo.actorRef == null || _cardInfo.actorLevel == null)
        {
            return _propertyList;
        }

        // Looks up the next level; when none exists, nextContainer receives no modifiers at all.
        WCGActorLevel nextCardLevel = _cardInfo.actorRef.GetLevelInfo(_cardInfo.cardLevel + 1);
        WCGPropertyContainer nextContainer = new WCGPropertyContainer();
        if (nextCardLevel != null)
        {
            // Mirrors the current-level composition (base, level addition, card-up addition) so
            // that the difference is purely the level step.
            nextContainer.addModifier(_cardInfo.actorRef.property);
            nextContainer.addModifier(nextCardLevel.addition_property);
            if (_cardInfo.nextLevelCardUpRef != null)
            {
                nextContainer.addModifier(_cardInfo.nextLevelCardUpRef.addition_property);
            }
        }

        WCGPropertyContainer _computationContainer = new WCGPropertyContainer();
        _computationContainer.addModifier(_cardInfo.actorRef.property);
        _computationContainer.addModifier(_cardInfo.actorLevel.addition_property);
        //计算特性需求属性
        if (_cardInfo.cardUpRef != null)
        {
            _computationContainer.addModifier(_cardInfo.cardUpRef.addition_property);
        }

        float _plus = 0;
        float _curValue = 0, _nextValue = 0;//当前等级属性值，下级增加值
        EWCGActorPanelPropertyType _actorPanelProType = EWCGActorPanelPropertyType.NONE;//面板属性类型
        EWCGPropertyType _actorProType = EWCGPropertyType.NONE;//角色属性类型
        WCGPropertyRefObj _propertyRef = null;

        int _propertyRefOrder = 0;
        //循环角色属性值
        for (int i = 0; i < _computationContainer.PropertyValueList.Count; i++)
        {
            // The list position is cast straight to the enum, so PropertyValueList is indexed by
            // EWCGPropertyType value.
            _actorProType = (EWCGPropertyType)i;
            if (_actorProType == EWCGPropertyType.NONE)
            {//空属性跳过
                continue;
            }
            _actorPanelProType = WCGGUICommon.transformPropertyType(_actorProType);
            _curValue = _computationContainer.PropertyValueList[i];
            _nextValue = nextContainer.PropertyValueList[i];

            //移动速度加上百分比
            if (_actorPanelProType == EWCGActorPanelPropertyType.MOVE_SPEED)
            {
                // Flat move-speed bonus is added before the percent scaling in
                // _getPanelPropertyValue.
                _curValue = _curValue + _computationContainer.getValue(EWCGPropertyType.ADD_MOVE_SPEED);
                _nextValue = _nextValue + nextContainer.getValue(EWCGPropertyType.ADD_MOVE_SPEED);
            }

            _curValue = _getPanelPropertyValue(_actorPanelProType, _curValue, _computationContainer);
            _nextValue = _getPanelPropertyValue(_actorPanelProType, _nextValue, nextContainer);

            // The gain is computed before filtering; a row whose current value is 0 or below is
            // dropped whatever its gain.
            _plus = _nextValue - _curValue;
            if (_curValue <= 0)
            {
                continue;
            }

            _propertyRef = WCGSingleton<WCGRefCoreMgr>.instance.propertyMap.getRef((long)_actorPanelProType);
            if (_propertyRef == null)
            {
                continue;
            }
            // Rows sort by their enum index; deploy time takes the last assigned order plus 1000,
            // for example 1007 when the last row got 7, which places it after the index-ordered
            // rows.
            _propertyRefOrder = _actorPanelProType == EWCGActorPanelPropertyType.DEPLOY_TIME ? _propertyRefOrder + 1000 : i;
            // A show_state of 1 passes for every mode, while any other value must equal the
            // requested _showState.
            if (_propertyRef.show_state == 1 || _propertyRef.show_state == _showState)
            {
                _propertyList.Add(new ActorPanelProperty(_cardInfo.actorLevel, _propertyRef, _plus, _curValue, (EWCGPropertyType)i, _propertyRefOrder));
            }
        }

        // Extra rows are numbered from the list length upward, so they follow every regular
        // enum-indexed row.
        _propertyRefOrder = _computationContainer.PropertyValueList.Count;
        //额外添加的一些属性值

        //攻击间隔
        _curValue = _cardInfo.actorRef.attack_interval;
        if (_curValue > 0f)
        {
            _propertyRef = WCGSingleton<WCGRefCoreMgr>.instance.propertyMap.getRef((long)EWCGActorPanelPropertyType._ATTACK_INTERVAL);
            // Extra rows carry no gain and no character property type; the formatter appends the
            // seconds unit.
            _propertyList.Add(new ActorPanelProperty(_cardInfo.actorLevel, _propertyRef, 0f, _curValue, EWCGPropertyType.NONE, _propertyRefOrder++));
        }

        //攻击范围
        _curValue = _cardInfo.actorRef.attack_range * 0.01f;
        if (_curValue > 0)
        {
            _propertyRef = WCGSingleton<WCGRefCoreMgr>.instance.propertyMap.getRef((long)EWCGActorPanelPropertyType._ATTACK_RANGE);
            _propertyList.Add(new ActorPanelProperty(_cardInfo.actorLevel, _propertyRef, 0f, _curValue, EWCGPropertyType.NONE, _propertyRefOrder++));
        }

        //攻击目标
        if (_cardInfo.actorRef.target_type_list.Count > 0)
        {
            _propertyRef = WCGSingleton<WCGRefCoreMgr>.instance.propertyMap.getRef((long)EWCGActorPanelPropertyType._TARGET_TYPE_LIST);
            // Uses the string constructor with the target description, so this row has no gain
            // text.
            _propertyList.Add(new ActorPanelProperty(_cardInfo.actorLevel, _propertyRef, _cardInfo.actorRef.getAttackTargetTypeDesc(), _propertyRefOrder++));
        }

        // Orders by sortId through CompareTo; List.Sort is unstable, so rows with equal ids may
        // swap.
        _propertyList.Sort();
        return _propertyList;
    }
    /// <summary>
    /// 获取显示属性列表 简洁
    /// </summary>
    private List<ActorPanelProperty> _getShowPropertyListForSimple(WCGCardInfo _cardInfo, List<EWCGPropertyType> _needShowProList)
    {
        List<ActorPanelProperty> _propertyList = new List<ActorPanelProperty>();
        // Also returns an empty list when no type list is given.
        if (_cardInfo == null || _cardInfo.actorRef == null || _cardInfo.actorLevel == null || _needShowProList == null)
        {
            return _propertyList;
        }
        WCGPropertyContainer _computationContainer = new WCGPropertyContainer();
        _computationContainer.addModifier(_cardInfo.actorRef.property);
        _computationContainer.addModifier(_cardInfo.actorLevel.addition_property);
        //计算特性需求属性
        if (_cardInfo.cardUpRef != null)
        {
            _computationContainer.addModifier(_cardInfo.cardUpRef.addition_property);
        }

        // Never changes, so every row in the simple list shows no gain.
        float _plus = 0;
        float _curValue = 0;//当前等级属性值
        EWCGActorPanelPropertyType _actorPanelProType = EWCGActorPanelPropertyType.NONE;//面板属性类型
        EWCGPropertyType _actorProType = EWCGPropertyType.NONE;//角色属性类型
        WCGPropertyRefObj _propertyRef = null;
        int _propertyRefOrder = 0;
        //循环角色属性值
        for (int i = 0; i < _computationContainer.PropertyValueList.Count; i++)
        {
            _actorProType = (EWCGPropertyType)i;
            // Only listed types are kept; NONE is not skipped separately and appears only if it is
            // listed.
            if (!_needShowProList.Contains(_actorProType))
            {//不在需要展示的属性列表中的忽略
                continue;
            }
            _actorPanelProType = WCGGUICommon.transformPropertyType(_actorProType);
            _curValue = _computationContainer.PropertyValueList[i];

            //移动速度加上百分比
            if (_actorPanelProType == EWCGActorPanelPropertyType.MOVE_SPEED)
            {
                _curValue = _curValue + _computationContainer.getValue(EWCGPropertyType.ADD_MOVE_SPEED);
            }

            _curValue = _getPanelPropertyValue(_actorPanelProType, _curValue, _computationContainer);

            if (_curValue <= 0)
            {
                continue;
            }

            _propertyRef = WCGSingleton<WCGRefCoreMgr>.instance.propertyMap.getRef((long)_actorPanelProType);
            if (_propertyRef == null)
            {
                continue;
            }
            // Uses the same deploy-time ordering rule as the detailed list.
            _propertyRefOrder = _actorPanelProType == EWCGActorPanelPropertyType.DEPLOY_TIME ? _propertyRefOrder + 1000 : i;
            _propertyList.Add(new ActorPanelProperty(_cardInfo.actorLevel, _propertyRef, _plus, _curValue, (EWCGPropertyType)i, _propertyRefOrder));
        }

        // The simple list adds only the attack-range extra row.
        _propertyRefOrder = _computationContainer.PropertyValueList.Count;
        //额外添加的一些属性值

        //攻击范围
        _curValue = _cardInfo.actorRef.attack_range * 0.01f;
        if (_curValue > 0)
        {
            _propertyRef = WCGSingleton<WCGRefCoreMgr>.instance.propertyMap.getRef((long)EWCGActorPanelPropertyType._ATTACK_RANGE);
            _propertyList.Add(new ActorPanelProperty(_cardInfo.actorLevel, _propertyRef, 0f, _curValue, EWCGPropertyType.NONE, _propertyRefOrder++));
        }

        _propertyList.Sort();
        return _propertyList;
    }
    
    /// <summary>
    /// 获取显示属性列表 特性
    /// </summary>
    private List<ActorPanelProperty> _getUpCardPropertyList(WCGCardInfo _cardInfo, int _showState)
    {
        List<ActorPanelProperty> _panelPropertyList = new List<ActorPanelProperty>();
        if (_cardInfo == null || _cardInfo.actorRef == null || _cardInfo.actorLevel == null)
        {
            return _panelPropertyList;
        }

        WCGActorLevel nextCardLevel = _cardInfo.actorRef.GetLevelInfo(_cardInfo.cardLevel + 1);
        WCGPropertyContainer nextContainer = new WCGPropertyContainer();
        if (nextCardLevel != null)
        {
            nextContainer.addModifier(_cardInfo.actorRef.property);
            nextContainer.addModifier(nextCardLevel.addition_property);
            if (_cardInfo.nextLevelCardUpRef != null)
            {
                nextContainer.addModifier(_cardInfo.nextLevelCardUpRef.addition_property);
            }
        }



        WCGPropertyContainer _computationContainer = new WCGPropertyContainer();
        _computationContainer.addModifier(_cardInfo.actorRef.property);
        _computationContainer.addModifier(_cardInfo.actorLevel.addition_property);
        //计算特性需求属性
        if (_cardInfo.cardUpRef != null)
        {
            _computationContainer.addModifier(_cardInfo.cardUpRef.addition_property);
        }

        float _plus = 0;
        float _curValue = 0, _nextValue = 0;//当前等级属性值，下级增加值
        EWCGActorPanelPropertyType _actorPanelProType = EWCGActorPanelPropertyType.NONE;//面板属性类型
        EWCGPropertyType _actorProType = EWCGPropertyType.NONE;//角色属性类型
        WCGPropertyRefObj _propertyRef = null;

        //循环角色属性值
        for (int i = 0; i < _computationContainer.PropertyValueList.Count; i++)
        {
            // NONE is not skipped here; a type without a property reference is dropped at the
            // lookup below.
            _actorProType = (EWCGPropertyType)i;
            _actorPanelProType = WCGGUICommon.transformPropertyType(_actorProType);
            _curValue = _computationContainer.PropertyValueList[i];
            _nextValue = nextContainer.PropertyValueList[i];

            //移动速度加上百分比
            if (_actorPanelProType == EWCGActorPanelPropertyType.MOVE_SPEED)
            {
                _curValue = _curValue + _computationContainer.getValue(EWCGPropertyType.ADD_MOVE_SPEED);
                _nextValue = _nextValue + nextContainer.getValue(EWCGPropertyType.ADD_MOVE_SPEED);
            }

            _curValue = _getPanelPropertyValue(_actorPanelProType, _curValue, _computationContainer);
            _nextValue = _getPanelPropertyValue(_actorPanelProType, _nextValue, nextContainer);

            _plus = _nextValue - _curValue;
            // Keeps only rows that change with the level; negative current values pass here,
            // unlike the detailed list's <= 0 filter.
            if (_curValue == 0 || _plus == 0)
            {
                continue;
            }

            _propertyRef = WCGSingleton<WCGRefCoreMgr>.instance.propertyMap.getRef((long)_actorPanelProType);
            if (_propertyRef == null)
            {
                continue;
            }

            if (_propertyRef.show_state == 1 || _propertyRef.show_state == _showState)
            {
                // Every row gets sortId 1 and the list is returned unsorted, so the order follows
                // the enum index.
                _panelPropertyList.Add(new ActorPanelProperty(_cardInfo.actorLevel, _propertyRef, _plus, _curValue, (EWCGPropertyType)i, 1));
            }
        }
        return _panelPropertyList;
    }


    /// <summary>
    /// Returns the first visible item whose panel type matches, or null when there is none.
    /// </summary>
    private WCGGGUIWndCardPropertyItem _getCardProItemWnd(EWCGActorPanelPropertyType _actorPanelProType)
    {
        WCGGGUIWndCardPropertyItem wnd=null;
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            wnd = _m_lItemList[i];
            if (wnd == null || !wnd.isShow)
            {
                continue;
            }
            if (wnd.actorPancelProType == _actorPanelProType)
            {
                return wnd;
            }
        }
        return null;

    }

    /// <summary>
    /// 获取转换后的值
    /// </summary>
    private float _getCurValue(float _baseValue, float _per)
    {
        // The percent is in 1/10000 units: base 200 with per 2500 gives 200 * 1.25 = 250.
        return _baseValue * (1 + _per / 10000f);
    }

    /// <summary>
    /// 获取属性值显示值
    /// </summary>
    private float _getPanelPropertyValue(EWCGActorPanelPropertyType _panelPropertyType, float _curValue, WCGPropertyContainer _property)
    {
        float _value = 0;
        switch (_panelPropertyType)
        {
            case EWCGActorPanelPropertyType.ATK:
                // ATK, ARMOR, HP and SP are additionally divided by 100; for example raw 12000
                // with ATK_PER 5000 gives 18000 / 100 = 180.
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.ATK_PER)) / 100f;
                break;
            case EWCGActorPanelPropertyType.ARMOR:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.ARMOR_PER)) / 100f;
                break;
            case EWCGActorPanelPropertyType.HP:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.HP_PER)) / 100f;
                break;
            case EWCGActorPanelPropertyType.SP:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.SP_PER)) / 100f;
                break;
            case EWCGActorPanelPropertyType.ARMOR_IGNORE:
                // The remaining scaled types keep their units, with no extra division.
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.ARMOR_IGNORE_PER));
                break;
            case EWCGActorPanelPropertyType.ATK_SPEED:
                // Attack speed has no percent modifier.
                _value = _curValue;
                break;
            case EWCGActorPanelPropertyType.CRIT_DEF_V:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.CRIT_DEF_PER));
                break;
            case EWCGActorPanelPropertyType.CRIT_V:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.CRIT_PER));
                break;
            case EWCGActorPanelPropertyType.DMG_REDUCE:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.DMG_REDUCE_RATE));
                break;
            case EWCGActorPanelPropertyType.DODGE_V:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.DODGE_PER));
                break;
            case EWCGActorPanelPropertyType.HEALED:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.HEALED_PER));
                break;
            case EWCGActorPanelPropertyType.HIT_V:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.HIT_PER));
                break;
            case EWCGActorPanelPropertyType.HP_STEAL:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.HP_STEAL_PER));
                break;
            case EWCGActorPanelPropertyType.MAGIC_ARMOR:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.MAGIC_ARMOR_PER));
                break;
            case EWCGActorPanelPropertyType.MAGIC_ARMOR_IGNORE:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.MAGIC_ARMOR_IGNORE_PER));
                break;
            case EWCGActorPanelPropertyType.MAGIC_REDUCE:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.MAGIC_REDUCE_RATE));
                break;
            case EWCGActorPanelPropertyType.MOVE_SPEED:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.MOVE_SPEED_PER));
                break;
            case EWCGActorPanelPropertyType.PHYS_REDUCE:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.PHYS_REDUCE_RATE));
                break;
            case EWCGActorPanelPropertyType.POW:
                _value = _getCurValue(_curValue, _property.getValue(EWCGPropertyType.POW_PER));
                break;
            case EWCGActorPanelPropertyType.DEPLOY_TIME:
                // Divided by 1000, for example 1500 becomes 1.5, which the formatter then suffixes
                // with seconds.
                _value = _curValue / 1000;
                break;
            default:
                // Any other type, including ATK_SPEED above, passes through unchanged.
                _value = _curValue;
                break;
        }
        return _value;
    }
}
