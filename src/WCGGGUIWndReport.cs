/*
 * Shows a report dialog in which the player picks one or more report types and writes a
 * description about another player. _onWndInitDone wraps the report items and binds the confirm
 * and cancel buttons. A caller then uses SetData to set the title, clear earlier choices, store
 * the confirm callback and show the window. CheckSelectType toggles a type in the selection list.
 * The confirm button passes that list and the description to the callback, but only after checking
 * that a type is chosen and that the text passes the character check; cancel rolls the UI queue
 * back by the report node's type.
 */
using LitJson;
using UnityEngine;
using System.Collections.Generic;
using System;

using GarvaFen;

/*!
 * \ingroup GGGGUI
 * @{
 */

/*!
 * \brief 	举报界面。
 */
public class WCGGGUIWndReport : _AWCGGGUIBasicWnd<WCGGGUIMonoReport>
{
    /*! 举报选项子界面列表 */
    private List<WCGGGUIWndReportItem> _m_wReportItems;

    /*! 已选中的举报类型列表 */
    private List<EReportType> _m_iSelectTypeList;

    /*! 确认回调 */
    private Action<List<EReportType>, string> _m_acOnConfirm;

    /*! 构造函数。 */
    protected WCGGGUIWndReport()
        : base(GarvaFen.EALUIWndLayer.ADDITION)
    {

    }

    /*! 获取实例对象。 */
    public static WCGGGUIWndReport instance
    {
        // Builds the window lazily if the static field is null; the field initializer already
        // creates one, so the same window object is returned each time.
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndReport();
            }

            return _g_instance;
        }
    }

    /*! 获取界面素材位置。 */
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoReport.assetPath;
        }
    }

    /*! 获取界面对象名。 */
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoReport.objName;
        }
    }

    /*! 界面素材加载管理器。 */
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    /*! 当界面打开时调用。 */
    protected override void _onShowWnd()
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.OpenRollBack();
    }

    /*! 当界面关闭时调用。 */
    protected override void _onHideWnd()
    {

    }

    /*! 当界面重置时调用。 */
    protected override void _onReset()
    {
        // Reset resets each item and empties the list but keeps it non-null, while discard also
        // sets it to null; SetData's null guard therefore blocks only before init or after
        // discard.
        if (null != _m_wReportItems)
        {
            for (int i = 0; i < _m_wReportItems.Count; ++i)
            {
                if (null == _m_wReportItems[i])
                {
                    continue;
                }

                _m_wReportItems[i].resetWnd();
            }

            _m_wReportItems.Clear();
        }

        // Without a callback, a confirm after reset does nothing until SetData supplies a new one.
        _m_acOnConfirm = null;
    }

    /*! 当界面隐藏释放时调用。 */
    protected override void _onDiscard()
    {
        if (null != _m_wReportItems)
        {
            for (int i = 0; i < _m_wReportItems.Count; ++i)
            {
                if (null == _m_wReportItems[i])
                {
                    continue;
                }

                _m_wReportItems[i].discard();
            }

            _m_wReportItems.Clear();
            _m_wReportItems = null;
        }

        _m_acOnConfirm = null;
    }

    /*! 界面初始化时调用。 */
    protected override void _onWndInitDone()
    {
        if(null == wnd)
        {
            return;
        }

        _m_wReportItems = new List<WCGGGUIWndReportItem>();
        WCGGGUIWndReportItem tempReportItem = null;

        if (null != wnd.monoReportItemList)
        {
            for (int i = 0; i < wnd.monoReportItemList.Count; ++i)
            {
                if (null == wnd.monoReportItemList[i])
                {
                    continue;
                }

                // Every non-null item starts shown and unselected. Null entries are skipped, so
                // indexes in this list can differ from those in the mono list.
                tempReportItem = new WCGGGUIWndReportItem(wnd.monoReportItemList[i]);
                tempReportItem.showWnd();
                tempReportItem.setSelected(false);
                _m_wReportItems.Add(tempReportItem);
            }
        }

        _m_iSelectTypeList = new List<EReportType>();

        //绑定确认按钮和取消按钮的点击事件
        ALUGUICommon.combineBtnClick(wnd.btnConfirm, _onClickConfirm);
        ALUGUICommon.combineBtnClick(wnd.btnCancel, _onClickCancel);
    }

    /*! 设置数据 */
    public void SetData(EReportStage _reportStage, string _playerName, Action<List<EReportType>, string> _onConfirm)
    {
        if (null == _m_wReportItems)
        {
            return;
        }

        // A later SetData replaces the callback; only the latest one is called on confirm.
        _m_acOnConfirm = _onConfirm;

        // The localized text is used as a format string, with the player's name as its first
        // argument.
        ALUGUICommon.setLabelTxt(wnd.txtTitle, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*you_report_the_one"), _playerName));

        if (null == _m_iSelectTypeList)
        {
            _m_iSelectTypeList = new List<EReportType>();
        }

        // Earlier choices and the old description are cleared so each report starts empty.
        _m_iSelectTypeList.Clear();
        ALUGUICommon.setLabelTxt(wnd.inputBehaviorDesc, string.Empty);
        
        if (null != _m_wReportItems)
        {
            for (int i = 0; i < _m_wReportItems.Count; ++i)
            {
                // Only items for which showReportType returns true for this stage are deselected
                // here; the others are skipped.
                if (null == _m_wReportItems[i] || !_m_wReportItems[i].showReportType(_reportStage))
                {
                    continue;
                }

                _m_wReportItems[i].setSelected(false);
            }
        }

        showWnd();
    }

    /*! 通过枚举检查该项是否被选中 */
    public void CheckSelectType(EReportType _type)
    {
        if (null == wnd || null == _m_iSelectTypeList)
        {
            return;
        }

        // Toggles membership: calling twice with the same type first adds it and then removes it,
        // so this method never adds a duplicate.
        if (!_m_iSelectTypeList.Contains(_type))
        {
            _m_iSelectTypeList.Add(_type);
        }
        else
        {
            _m_iSelectTypeList.Remove(_type);
        }
    }

    /*! 获取选项按钮容器。 */
    private WCGGGUIWndReportItem _getItem(int _index)
    {
        if (null == _m_wReportItems)
        {
            return null;
        }

        // Out-of-range indexes give null; for example, an index equal to Count returns null
        // instead of throwing.
        if (_index < 0 || _index >= _m_wReportItems.Count)
        {
            return null;
        }

        return _m_wReportItems[_index];
    }

    /*! 确认按钮点击 */
    private void _onClickConfirm(GameObject _go)
    {
        if (null == wnd || null == wnd.inputBehaviorDesc || null == _m_iSelectTypeList)
        {
            return;
        }

        // With no type chosen, the tip animation plays and nothing is sent.
        if (_m_iSelectTypeList.Count == 0)
        {
            if (null != wnd.animSelectTip)
            {
                wnd.animSelectTip.Play("flash", PlayMode.StopAll);
            }
            return;
        }

        // A description rejected by the character check plays the special-words animation and the
        // callback is not called.
        if (WCGSingleton<WCGCharacterDetermineMgr>.instance.isIllegal(wnd.inputBehaviorDesc.text))
        {
            if (null != wnd.animSpecialWords)
            {
                wnd.animSpecialWords.Play("special_words", PlayMode.StopAll);
            }

            return;
        }

        if (null != _m_acOnConfirm)
        {
            // The callback receives the window's own selection list, not a copy, so later changes
            // through CheckSelectType or SetData show up in any reference the callback keeps.
            _m_acOnConfirm(_m_iSelectTypeList, wnd.inputBehaviorDesc.text);
        }
    }

    /*! 取消按钮点击 */
    private void _onClickCancel(GameObject _go)
    {
        // Cancel never calls the callback; it only rolls the UI queue back by the type of the
        // report queue node.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGGUIAddQueueReportNode));
    }

    /*! 该界面实例 */
    private static WCGGGUIWndReport _g_instance = new WCGGGUIWndReport();
}

/*! @} */
