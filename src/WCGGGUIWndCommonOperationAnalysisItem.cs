/// <summary>
/// 战斗分析中单个操作数据条目窗体
/// </summary>
public class WCGGGUIWndCommonOperationAnalysisItem
    : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonOperationAnalysisItem>
{

    /// <summary>
    /// 点击显示或者隐藏整个排序按钮后的回调事件
    /// </summary>
    private System.Action<bool, WCGGGUIWndCommonOperationAnalysisItem> _m_aClickShowHideBtn;

    /// <summary>
    /// This field is reused as the loop variable in setRefInfoItem. Afterwards it holds the last
    /// non-null row that was processed.
    /// </summary>
    private OperationDataWithType _m_dTempData = null;

    /// <summary>
    /// Wraps analysisItemImage and shows the operation's sprite, chosen by OperationSpriteIndex.
    /// </summary>
    protected WCGGuiWndSprite _m_wtHomeLv;

    /// <summary>
    /// WCGGGUIWndCommonOperationAnalysisItem构造函数
    /// </summary>
    /// <param name="_wnd">绑定的窗体组件</param>
    public WCGGGUIWndCommonOperationAnalysisItem(WCGGGUIMonoCommonOperationAnalysisItem _wnd)
        : base(_wnd)
    {
        // The callback starts unset. Clicks only swap the buttons until ClickShowHideBtn is
        // assigned.
        _m_aClickShowHideBtn = null;
    }

    #region 回调事件
    /// <summary>
    /// 点击显示或者隐藏整个排序按钮后的回调事件
    /// </summary>
    public System.Action<bool, WCGGGUIWndCommonOperationAnalysisItem> ClickShowHideBtn
    {
        get { return _m_aClickShowHideBtn; }
        set { _m_aClickShowHideBtn = value; }
    }
    #endregion

    #region 重载函数
    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        // Reset releases the texture but keeps the wrapper so the row can be refilled.
        if(_m_wtHomeLv != null)
        {
            _m_wtHomeLv.discardTexture();
        }
        
    }

    protected override void _onDiscard()
    {
        _m_aClickShowHideBtn = null;
        // Discard clears the callback, releases the texture and drops the wrapper. Afterwards
        // setRefInfoItem skips the sprite step.
        if (_m_wtHomeLv != null)
        {
            _m_wtHomeLv.discardTexture();
        }
        _m_wtHomeLv = null;
    }

    /// <summary>
    /// Only the image wrapper is created here, and only when wnd and analysisItemImage exist.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.analysisItemImage)
        {
            _m_wtHomeLv = new WCGGuiWndSprite(wnd.analysisItemImage);
        }
    }
    #endregion

    #region 界面事件
    /// <summary>
    /// Reports true to the owner first, then hides Show and reveals Hide.
    /// </summary>
    private void _onClickShow(UnityEngine.GameObject _go)
    {
        if (_m_aClickShowHideBtn != null)
        {
            _m_aClickShowHideBtn(true, this);
        }

        _setGameObjectEnable(false);
    }

    /// <summary>
    /// Reports false to the owner, then brings back Show and hides Hide.
    /// </summary>
    private void _onClickHide(UnityEngine.GameObject _go)
    {
        if (_m_aClickShowHideBtn != null)
        {
            _m_aClickShowHideBtn(false, this);
        }

        _setGameObjectEnable(true);
    }
    #endregion

    #region 公开方法
    /// <summary>
    /// 设置控件是否可用
    /// </summary>
    /// <param name="_isshow"></param>
    private void _setGameObjectEnable(bool _isshow)
    {
        // Show and Hide are always set to opposite states.
        if (wnd == null)
        {
            return;
        }

        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnShow, _isshow);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.btnHide, !_isshow);
    }

    /// <summary>
    /// 设置单项操作的数据
    /// </summary>
    /// <param name="_operationDate">目标操作数据</param>
    public void setRefInfoItem(WCGBattleDataAnalysisMgr.OperationCompleteData _operationDate)
    {
        if (wnd == null)
        {
            return;
        }

        // A null list skips the value rows, but the name, the sprite and the button hiding below
        // still run.
        if (wnd.operationDataTextList != null)
        {
            for (int index = 0; index < wnd.operationDataTextList.Count; index++)
            {
                _m_dTempData = wnd.operationDataTextList[index];
                if (_m_dTempData == null)
                {
                    continue;
                }
              
                // Single-operation values are shown exactly as getData returns them, with no
                // division by 100.
                GarvaFen.ALUGUICommon.setLabelTxt(_m_dTempData.itemInfoText, _operationDate.getData(_m_dTempData.type));
                GarvaFen.ALUGUICommon.setSliderScale(_m_dTempData.sld, _operationDate.getDataValPrecent(_m_dTempData.type));
                GarvaFen.ALUGUICommon.setGameObjEnable(_m_dTempData.sld, _m_dTempData.showSlid); ;
            }
        }

        // The operation name is treated as a text key and translated before display.
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.analysisItemName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_operationDate.OperationName));

        if(_m_wtHomeLv != null)
        {
            _m_wtHomeLv.setTexture(_operationDate.OperationSpriteIndex);
        }

        // Single-operation rows hide both expand buttons; only the summary row offers them.
        GarvaFen.ALUGUICommon.setGameObjDisable(wnd.btnShow);
        GarvaFen.ALUGUICommon.setGameObjDisable(wnd.btnHide);
    }

    /// <summary>
    /// 设置小计数据信息
    /// </summary>
    /// <param name="_team"></param>
    public void setRefInfoSum(WCGBattleTeam _team)
    {
        // Unlike setRefInfoItem, this path indexes operationDataTextList without checking it for
        // null.
        if (_team == null || _team.DataAnalysisMgr == null || wnd == null)
        {
            return;
        }

        OperationDataWithType tempItem = null;
        for (int index = 0; index < wnd.operationDataTextList.Count; index++)
        {
            tempItem = wnd.operationDataTextList[index];
            if (tempItem == null)
            {
                continue;
            }
            // A TIME sum is split into minutes and seconds. For example, 125 becomes 125 / 60 = 2
            // and 125 % 60 = 5, shown as "02:05". D2 sets a minimum of two digits, so 100 minutes
            // or more show three.
            if (tempItem.type == EWCGOperationDataAnalysisType.TIME)
            {
                GarvaFen.ALUGUICommon.setLabelTxt(tempItem.itemInfoText, string.Format("{0:D2}:{1:D2}", 
                    _team.DataAnalysisMgr.getOperationSumWithType(tempItem.type) / 60,
                    _team.DataAnalysisMgr.getOperationSumWithType(tempItem.type) % 60));
            }
            else
            {
                // Every other operation type is divided by 100. The summary row never touches the
                // sliders.
                GarvaFen.ALUGUICommon.setLabelTxt(tempItem.itemInfoText, 
                    _team.DataAnalysisMgr.getOperationSumWithType(tempItem.type) / 100L);
            }

        }

        // The summary row shows no name, so any earlier name is cleared.
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.analysisItemName, string.Empty);

        // The summary row starts collapsed, with Show visible and Hide hidden.
        _setGameObjectEnable(true);
    }

    /// <summary>
    /// 显示当前阵营或者显示敌对阵营
    /// </summary>
    /// <param name="_selfCamp">true:自己所在阵营 false:敌对阵营</param>
    public void setColor(bool _selfCamp)
    {
        // wnd must be bound before this is called. The self-camp and enemy-camp objects are set to
        // opposite states.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.selfCampGoList, _selfCamp);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.enemyCampGoList, !_selfCamp);

    }
    #endregion 公开方法
}
