/*
 * Shows one rank badge for a given rank id. It fills the icon slot through a texture helper, and
 * fills the star rows, legend score and description label from the grades table. Callers can pass
 * a player record, which is unpacked into rank id, stars and legend score, or pass those three
 * values directly, or pass only a rank id for an icon-and-description view. A rank id of zero or
 * below switches the view to its not-involved state. Stars are shown or hidden by scaling list
 * entries between 1 and 0, never by creating or removing objects.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 当前段位显示窗口
/// </summary>
public class WCGGGUIWndGradeIcon : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoGradeIcon>
{
    /// <summary>
    /// Texture helper for the icon slot. It stays null when the prefab has no texIcon, so every use
    /// is null-checked.
    /// </summary>
    WCGGuiWndTexture _m_wTexIconWnd;

    #region 基础窗口

    public WCGGGUIWndGradeIcon(WCGGGUIMonoGradeIcon _wnd) : base(_wnd) { }

    /// <summary>
    /// 显示窗口
    /// </summary>
    protected override void _onShowWnd()
    {

    }

    /// <summary>
    /// 隐藏窗口
    /// </summary>
    protected override void _onHideWnd()
    {

    }

    /// <summary>
    /// 打开窗口观察者对象
    /// </summary>
    protected override void _onReset()
    {
        // Only the loaded texture is dropped here. The helper itself is kept, so the next
        // setGrades call can reuse it.
        if (_m_wTexIconWnd!=null)
        {
            _m_wTexIconWnd.discardTexture();
        }
    }

    /// <summary>
    /// 丢弃
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wTexIconWnd != null)
        {
            _m_wTexIconWnd.discard();
        }
        // Clearing the field after discard makes every later null check skip the discarded helper.
        _m_wTexIconWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.texIcon)
        {
            _m_wTexIconWnd = new WCGGuiWndTexture(wnd.texIcon);
        }

        // Both labels start empty until a setGrades call fills them.
        ALUGUICommon.setLabelTxt(wnd.txtLegendScore, (string)null);
        ALUGUICommon.setLabelTxt(wnd.txtGradesDesc, (string)null);
    }

    #endregion

    /// <summary>
    /// 设置当前段位
    /// </summary>
    /// <param name="_player">_player.</param>
    public void setGrades(PlayerBaseInfo _player)
    {
        // A missing player clears the window through resetWnd instead of showing a rank.
        if (_player == null)
        {
            resetWnd();
            return;
        }

        // The star count comes from the same indexer and is narrowed to int to match the star-list
        // parameter.
        setGrades(_player[EWCGPlayerParam.GRADES], (int)_player[EWCGPlayerParam.STARHONER], _player[EWCGPlayerParam.LEGENDSCORE]);
    }

    /// <summary>
    /// 设置当前段位
    /// </summary>
    /// <param name="_gradesId">Grades identifier.</param>
    /// <param name="_starHoners">Stars.</param>
    public void setGrades(long _gradesId, int _starHoners, long _legeondScore)
    {
        // The two roots are mutually exclusive. For example, an id of 0 hides InvolvedShow, shows
        // NotInvolvedShow and returns before any table lookup.
        ALUGUICommon.setGameObjEnable(wnd.InvolvedShow, _gradesId > 0);
        ALUGUICommon.setGameObjEnable(wnd.NotInvolvedShow, _gradesId <= 0);
        if (_gradesId <= 0)
        {
            return;
        }

        // An id with no table entry leaves the involved root on and every child element as it was
        // before.
        WCGGradesRefObj gradesInfo = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_gradesId);
        if (gradesInfo == null)
        {
            return;
        }

        // 检测当前段位是否为传奇段位
        bool isLegend = WCGSingleton<WCGRefCoreMgr>.instance.isLegendGrade(_gradesId);
        // Legend ranks hide the star rows by scaling their parent to 0 and show the score instead.
        // Other ranks do the reverse, so exactly one of the two blocks is visible.
        if (isLegend)
        {
            ALUGUICommon.setUIObjScale(wnd.rectStarParen, 0.0f);
            ALUGUICommon.setUIObjScale(wnd.rectLegeondScore, 1.0f);
            ALUGUICommon.setLabelTxt(wnd.txtLegendScore, _legeondScore);
        }
        else
        {
            // The background row gets one slot per star needed to rank up, and the lit row shows
            // the player's stars on top of it. For example, upgrade_star_honer 5 with 3 stars
            // shows five slots with three lit.
            ALUGUICommon.setUIObjScale(wnd.rectStarParen, 1.0f);
            ALUGUICommon.setUIObjScale(wnd.rectLegeondScore, 0.0f);

            // 星星
            _showObjList(wnd.starBgList, gradesInfo.upgrade_star_honer); // 取满星
            // 点亮星星
            _showObjList(wnd.starList, _starHoners);
        }

        // icon图片
        if (_m_wTexIconWnd != null)
        {
            _m_wTexIconWnd.setTexture(gradesInfo.icon);
        }

        // 描述文本
        ALUGUICommon.setLabelTxt(wnd.txtGradesDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(gradesInfo.grades_des));
    }

    /// <summary>
    /// 设置当前段位（无下面显示的值）
    /// </summary>
    /// <param name="_gradesId">Grades identifier.</param>
    public void setGrades(long _gradesId)
    {
        // This is the same visibility switch as the three-value overload. The star and legend
        // blocks are not touched by this overload.
        ALUGUICommon.setGameObjEnable(wnd.InvolvedShow, _gradesId > 0);
        ALUGUICommon.setGameObjEnable(wnd.NotInvolvedShow, _gradesId <= 0);
        if (_gradesId <= 0)
        {
            return;
        }

        // Only the icon and the description are filled here. The description is translated from a
        // key formatted from the rank id, not from the entry's grades_des field.
        WCGGradesRefObj gradesInfo = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_gradesId);
        if (gradesInfo == null)
        {
            return;
        }
     
        // icon图片
        if (_m_wTexIconWnd != null)
        {
            _m_wTexIconWnd.setTexture(gradesInfo.icon);
        }

        // 描述文本
        ALUGUICommon.setLabelTxt(wnd.txtGradesDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*grade_name_{0}", _gradesId)));

    }

    #region 内部控制

    /// <summary>
    /// 隐藏/显示一组显示节点
    /// </summary>
    /// <param name="_objs">节点集合</param>
    /// <param name="_showNum">显示节点数量（0-）表示没有节点显示，全部隐藏</param>
    void _showObjList(System.Collections.Generic.List<RectTransform> _objs, int _showNum)
    {
        // A null list is ignored and the nodes keep their current scale.
        if(_objs== null)
        {
            return;
        }

        // 显示其中一部分
        int minCount = Mathf.Min(_objs.Count, _showNum);     // 显示数量
        // minCount caps the visible count at the list size. With 5 nodes and _showNum 3, nodes 0
        // to 2 get scale 1 and nodes 3 and 4 get scale 0; _showNum 0 hides them all.
        for(int i = 0; i < minCount; i++)
        {
            if(i >= _objs.Count)
            {
                break;
            }
            ALUGUICommon.setUIObjScale(_objs[i], 1.0f);
        }

        // 隐藏其他部分
        for(int j = minCount; j < _objs.Count; j++)
        {
            if(j >= _objs.Count)
            {
                break;
            }
            ALUGUICommon.setUIObjScale(_objs[j], 0.0f);
        }
    }

    #endregion
}
