/// <summary>
/// 面板属性
/// </summary>
public class ActorPanelProperty : System.IComparable<ActorPanelProperty>
{
    /// <summary>
    /// Stored as given and never read inside this class.
    /// </summary>
    public WCGActorLevel actorLevel;//几级
    public WCGPropertyRefObj propertyRef;

    /// <summary>
    /// Raw signed next-level gain; WCGGGUIWndCardPropertyItem shows the gain text and the upgrade
    /// mark only when this is above 0, and the string-value constructor leaves it at its default 0.
    /// </summary>
    public float _m_fNextGradePlus;  //下一级增加多少
    /// <summary>
    /// Empty when the gain is exactly 0, null from the string-value constructor, and otherwise the
    /// formatted gain wrapped by the plus or cut language template.
    /// </summary>
    public string _m_sNextGradePlusString;  //下一级增加多少字符串
    public string valueString;       //当前等级属性值

    public EWCGPropertyType actorProperty;      //属性类型
    /// <summary>
    /// The only key CompareTo uses, so List.Sort orders rows by this value in ascending order.
    /// </summary>
    public int sortId;  //属性排序ID

    //通过属性计算
    public ActorPanelProperty(WCGActorLevel _actorLevel, WCGPropertyRefObj _propertyRef, float _nextGradePlus, float _value, EWCGPropertyType _actorProperty, int _sortId)
    {
        actorLevel = _actorLevel;
        propertyRef = _propertyRef;
        actorProperty = _actorProperty;
        sortId = _sortId;

        // Crit damage is stored as a bonus over a base of 10000, so the base is added to the value
        // before display; the next-level gain is a difference and takes no base.
        if (_propertyRef.property_type == EWCGActorPanelPropertyType.CRIT_DMG_PER)
        {
            _value += 10000;
        }
        _m_fNextGradePlus = _nextGradePlus;
        // Must follow the assignment of propertyRef above, because both formatters read is_per
        // from the field rather than from their parameter.
        valueString = _getValueString(_propertyRef, _value);
        if (_nextGradePlus > 0)
        {
            _m_sNextGradePlusString = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*prefix_plus_num", new object[] { _getAddValueString(_propertyRef, _nextGradePlus) });
        }
        else if (_nextGradePlus == 0)
        {
            _m_sNextGradePlusString = string.Empty;
        }
        else
        {
            // The signed gain is passed unchanged to _getAddValueString, so the number text keeps
            // its own sign inside the cut template.
            _m_sNextGradePlusString = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*prefix_cut_num", new object[] { _getAddValueString(_propertyRef, _nextGradePlus) });
        }
    }

    //通过value计算
    public ActorPanelProperty(WCGActorLevel _actorLevel, WCGPropertyRefObj _propertyRef, string _valueString, int _sortId)
    {
        actorLevel = _actorLevel;
        propertyRef = _propertyRef;
        _m_sNextGradePlusString = null;
        valueString = _valueString;
        // This constructor carries preformatted text, so no property type or gain is set and the
        // row shows no gain.
        actorProperty = EWCGPropertyType.NONE;
        sortId = _sortId;
    }

    private string _getValueString(WCGPropertyRefObj _propertyRef, float _value)
    {
        string _valueString = string.Empty;
        if (_propertyRef.property_type == EWCGActorPanelPropertyType.MOVE_SPEED)
        {
            // Stored in hundredths, for example 350 gives "3.5" followed by the per-second unit
            // text.
            _valueString = (_value / 100).ToString("f1") + WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*meter_per_second");
        }
        else if (_propertyRef.property_type == EWCGActorPanelPropertyType.HP)
        {
            // A non-percent HP value is rounded to a whole number, for example 1234.6 gives
            // "1235".
            _valueString = propertyRef.is_per ? (_value / 100).ToString("f1") + "%" : _value.ToString("f0");
        }
        else
        {
            // For non-percent values, a positive fractional part picks one decimal (2.5 gives
            // "2.5") and 12 prints as "12"; a negative value with a fraction, such as -1.5, fails
            // the > 0 test and uses plain ToString.
            _valueString = propertyRef.is_per ? (_value / 100).ToString("f1") + "%" : (((_value - (int)_value) > 0) ? _value.ToString("f1") : _value.ToString());
        }
        // Unit text is appended after the number; the attack-range branch can instead replace the
        // whole string.
        if (_propertyRef.property_type == EWCGActorPanelPropertyType._ATTACK_INTERVAL || _propertyRef.property_type == EWCGActorPanelPropertyType.DEPLOY_TIME)
        {
            _valueString += WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*second");
        }
        else if (_propertyRef.property_type == EWCGActorPanelPropertyType._ATTACK_RANGE)
        {
            // Compares the already scaled display value (the grid passes attack_range * 0.01)
            // against the configured melee distance, and at or below it shows the melee word with
            // no number.
            if (_value <= WCGSingleton<WCGRefCoreMgr>.instance.general.melee_dis)
            {
                _valueString = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*melee");
            }
            else
            {
                _valueString += WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*meter");
            }

        }
        return _valueString;
    }
    /// <summary>
    /// Uses the same rules as the generic branch of _getValueString, without the move-speed and HP
    /// cases.
    /// </summary>
    private string _getAddValueString(WCGPropertyRefObj _propertyRef, float _value)
    {
        // Like _getValueString, the percent branch here divides by 100.
        string _valueString = propertyRef.is_per ? (_value / 100).ToString("f1") + "%" : (((_value - (int)_value) > 0) ? _value.ToString("f1") : _value.ToString());
        if (_propertyRef.property_type == EWCGActorPanelPropertyType._ATTACK_INTERVAL || _propertyRef.property_type == EWCGActorPanelPropertyType.DEPLOY_TIME)
        {
            _valueString += WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*second");
        }
        else if (_propertyRef.property_type == EWCGActorPanelPropertyType._ATTACK_RANGE)
        {
            if (_value <= WCGSingleton<WCGRefCoreMgr>.instance.general.melee_dis)
            {
                _valueString = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*melee");
            }
            else
            {
                _valueString += WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*meter");
            }

        }
        return _valueString;
    }

    public int CompareTo(ActorPanelProperty other)
    {
        return sortId.CompareTo(other.sortId);
    }
}
