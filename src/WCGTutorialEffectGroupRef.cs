/*
 * Holds tutorial effect groups. Each item keeps its effect and condition as raw strings and parses
 * both on first use, and the group dispatches every item whose condition passes. init forces that
 * parsing up front, while dealAutoTutorialEffect checks conditions through
 * WCGTutorialConditionDeal, hands effect lists to WCGTutorialEffectDealMgr, and can stop after a
 * given count.
 */
using System;
using System.Collections.Generic;
using GarvaFen;

[Serializable]
public class WCGTutorialEffectGroupItemRef
{
    public string tutorialEffectStr;             //-- 触发效果
    public string conditionStr;         //-- 触发条件
    /// <summary>
    /// Set only after both strings are parsed, so a parse that throws leaves it false and the next
    /// access tries again.
    /// </summary>
    private bool _m_bIsInited = false;
    private List<WCGTutorialEffectSerializeInfo> _m_lTutorialEffectList;
    private WCGTutorialConditionGroupObj _m_lCondition;

    /// <summary>
    /// Reading either property parses both strings, so reading condition also fills
    /// tutorialEffectList.
    /// </summary>
    public List<WCGTutorialEffectSerializeInfo> tutorialEffectList
    {
        get
        {
            if (_m_bIsInited)
            {
                return this._m_lTutorialEffectList;
            }
            this._init();
            return this._m_lTutorialEffectList;
        }
    }

    public WCGTutorialConditionGroupObj condition
    {
        get
        {
            if (_m_bIsInited)
            {
                return this._m_lCondition;
            }
            this._init();
            return this._m_lCondition;
        }
    }

    #region 接口
    public void tryInit()
    {
        if (this._m_bIsInited)
        {
            return;
        }

        this._init();
    }
    #endregion

    #region 实现方法
    /// <summary>
    /// Parses unconditionally; the property getters and tryInit only reach it while the flag is
    /// false.
    /// </summary>
    protected void _init()
    {
        this._m_lTutorialEffectList = WCGTutorialEffectSerializeInfo.readEffectList(this.tutorialEffectStr);
        this._m_lCondition = WCGTutorialConditionGroupObj.readConditionGroupList(this.conditionStr, "teg");
        this._m_bIsInited = true;
    }
    #endregion
}
[Serializable]
public class WCGTutorialEffectGroupRef : _IALBasicRefObj
{
    public long id;
    public List<WCGTutorialEffectGroupItemRef> group_item_list;

    #region 接口
    public long _refId
    {
        get
        {
            return this.id;
        }
    }
    #endregion

    #region glory
    /// <summary>
    /// Skips a null list and null items. Parsing here means the first dealAutoTutorialEffect call
    /// no longer has to parse each item on first access.
    /// </summary>
    public void init()
    {
        if (this.group_item_list == null)
        {
            return;
        }

        for (int i = 0; i < this.group_item_list.Count; ++i)
        {
            if (this.group_item_list[i] == null)
            {
                continue;
            }

            this.group_item_list[i].tryInit();
        }
    }

    /// <summary>
    /// Requires group_item_list to be set. A _maxCount of 0 or less means no limit. With _maxCount
    /// 2 and three items whose conditions all pass, items 1 and 2 are dispatched and the loop stops
    /// before item 3. Reading condition here parses any item that init has not reached.
    /// </summary>
    public void dealAutoTutorialEffect( int _maxCount )
    {
        int curCount = 0;
        WCGTutorialEffectGroupItemRef tempItemObj = null;
        for (int i = 0; i < this.group_item_list.Count; i++)
        {
            tempItemObj = this.group_item_list[i];
            if (tempItemObj == null)
            {
                continue;
            }
            // 未配置条件或条件满足的情况下，才派发指令！
            if (WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(tempItemObj.condition, null))
            {
                ++curCount;
                WCGTutorialEffectDealMgr.instance.dealTutorialEffect(tempItemObj.tutorialEffectList, null, 0);
            }

            //如果是要求发送指令总数
            if (_maxCount > 0)
            {
                if (curCount >= _maxCount)
                {
                    break;
                }
            }
        }
    }
    #endregion
}
