/*
 * Player avatar sub-window showing an icon texture, an icon background texture, name, id, level
 * and, for the local player, an experience slider. Callers either pass another player's data to
 * setPlayerInfo or setPlayerHead, or call setSelfInfo and setSelfHead to read the local player
 * from the player manager. Both texture wrappers are created at init only if their images exist.
 * Clicks on the icon button are forwarded to the public onClickPlayerIcon callback.
 */
using GarvaFen;
using System;

/// <summary>
/// 玩家头像窗体
/// </summary>
public class WCGGGUIWndPlayerIcon : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerIcon>
{
    /// <summary>
    /// 头像图片
    /// </summary>
    WCGGuiWndTexture _m_wtIconWnd;
    /// <summary>
    /// 背景图片
    /// </summary>
    WCGGuiWndTexture _m_wIconBgkWnd;

    /// <summary>
    /// 点击头像回调
    /// </summary>
    public System.Action onClickPlayerIcon;

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndPlayerIcon(WCGGGUIMonoPlayerIcon _wnd) : base(_wnd) { }

    /// <summary>
    /// 重载Show窗体函数(当窗体显示时会被调用)
    /// </summary>
    protected override void _onShowWnd()
    {
        
    }

    /// <summary>
    /// 重载Hide窗体函数(当窗体隐藏时会被调用)
    /// </summary>
    protected override void _onHideWnd()
    {

    }

    /// <summary>
    /// 重载重置窗体函数(当窗体被重置时会被调用)
    /// </summary>
    protected override void _onReset()
    {
        // Reset releases only the loaded textures and keeps the wrappers for reuse; discard
        // destroys and drops them along with the click callback.
        if(null != _m_wtIconWnd)
            _m_wtIconWnd.discardTexture();
        if(null != _m_wIconBgkWnd)
            _m_wIconBgkWnd.discardTexture();
    }

    /// <summary>
    /// 重载析构窗体函数(当窗体被析构时会被调用)
    /// </summary>
    protected override void _onDiscard()
    {
        if (null != _m_wtIconWnd)
            _m_wtIconWnd.discard();
        _m_wtIconWnd = null;
        if (null != _m_wIconBgkWnd)
        {
            _m_wIconBgkWnd.discard();
            _m_wIconBgkWnd = null;
        }

        onClickPlayerIcon = null;
    }

    /// <summary>
    /// 重载Mono和代码链接函数(当窗体和Mono脚本链接完成时会被调用，此时可以开始在代码部分初始化Mono上的各组件)
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        if (null != wnd.imgIcon)
            _m_wtIconWnd = new WCGGuiWndTexture(wnd.imgIcon);
        if (null != wnd.imgIconBgk)
            _m_wIconBgkWnd = new WCGGuiWndTexture(wnd.imgIconBgk);

        ALUGUICommon.combineBtnClick(wnd.IconBtn, _onClickIconButton);
    }

    /// <summary>
    /// 设置玩家信息
    /// </summary>
    public void setPlayerInfo(WCGGTextureIndex _textureIndex, string _playerName, string _idStr, WCGIconBgk _iconBgk)
    {
        setPlayerHead(_textureIndex, _iconBgk);

        ALUGUICommon.setLabelTxt(wnd.txtName, _playerName);
        // A null or empty id clears the label to an empty string.
        if (string.IsNullOrEmpty(_idStr))
            ALUGUICommon.setLabelTxt(wnd.txtId, string.Empty);
        else
            ALUGUICommon.setLabelTxt(wnd.txtId, _idStr);
    }

    /// <summary>
    /// 设置玩家等级
    /// </summary>
    /// <param name="_lvl"></param>
    public void setPlayerLvl(int _lvl)
    {
        // The level label is optional in the mono; without it, the level is ignored.
        if (null == wnd.txtLevel)
            return;

        ALUGUICommon.setLabelTxt(wnd.txtLevel, _lvl);
    }
    /// <summary>
    /// 设置玩家头像
    /// </summary>
    public void setPlayerHead(WCGGTextureIndex _iconTex, WCGIconBgk _iconBgk)
    {
        _setIcon(_iconTex);
        _setIconBgk(_iconBgk);
    }

    /// <summary>
    /// 设置为自己的信息
    /// </summary>
    public void setSelfInfo()
    {
        WCGPlayerInfo _info = WCGSingleton<WCGPlayerMgr>.instance.playerInfo;
        setSelfHead();

        ALUGUICommon.setLabelTxt(wnd.txtName, _info.PlayerName);
        // The id gets an "ID:" prefix here, while setPlayerInfo shows its id string as given.
        ALUGUICommon.setLabelTxt(wnd.txtId, string.Format("ID:{0}", _info.UID));
        ALUGUICommon.setLabelTxt(wnd.txtLevel, _info[EWCGPlayerParam.LEVEL]);
        // The table row for the current level supplies the experience needed. For example, 300 of
        // 1200 experience sets the slider to 0.25. A row needing zero or less fills the slider,
        // and a missing row leaves it unchanged.
        WCGExplevelRefObj _reflvlObj = WCGSingleton<WCGRefCoreMgr>.instance.expLevelMap.getRef(_info[EWCGPlayerParam.LEVEL]);
        if(null != _reflvlObj)
        {
            if (_reflvlObj.levle_exp > 0)
                ALUGUICommon.setSliderScale(wnd.sldExp, (float)WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.P_EXP) / (float)_reflvlObj.levle_exp);
            else
                ALUGUICommon.setSliderScale(wnd.sldExp, 1);
        }
    }

    /// <summary>
    /// 设置自己的头像
    /// </summary>
    public void setSelfHead()
    {
        _setIcon(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.CurIcon);
        _setIconBgk(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.curIconBgk);
    }

    //设置头像
    void _setIcon(WCGGTextureIndex _iconTex)
    {
        // A null texture index leaves the current icon in place rather than clearing it.
        if (null == _iconTex 
            || null == _m_wtIconWnd)
            return;

        _m_wtIconWnd.setTexture(_iconTex);
    }
    void _setIconBgk(WCGIconBgk _iconBgk)
    {
        if (null == _m_wIconBgkWnd)
            return;
        if (null == _iconBgk)
            return;

        _m_wIconBgkWnd.setTexture(_iconBgk.texIdx);
    }

    void _onClickIconButton(UnityEngine.GameObject _go)
    {
        if (null != onClickPlayerIcon)
            onClickPlayerIcon.Invoke();
    }

    /// <summary>
    /// 播放经验图标的动画
    /// </summary>
    public void playExpIconShake()
    {
        // The shake animation plays only while the window is shown and has an animation component.
        if (null == wnd || !isShow || (null == wnd.anim))
            return;

        wnd.anim.Play("shake_exp_icon");
    }
}
