/*
 * Sub-window for one lineup actor entry. At init it wraps the arms image in a texture window. When
 * init is called with actor data, it sets that texture to the actor's icon and the level label to
 * a translated string built from the card level.
 */
using GarvaFen;
/// <summary>
/// Gw2 ui wnd 王者之心 上阵角色Item 窗体
/// </summary>
public class WCGGGUIWndLivePlayerInfoActorGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoLivePlayerInfoActorGridItem>
{
    /// <summary>
    /// 图片纹理窗体
    /// </summary>
    WCGGuiWndTexture _m_wImgTextureWnd;

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndLivePlayerInfoActorGridItem(WCGGGUIMonoLivePlayerInfoActorGridItem _wnd) : base(_wnd) { }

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
        if (null != _m_wImgTextureWnd)
            _m_wImgTextureWnd.discard();
    }

    /// <summary>
    /// 重载析构窗体函数(当窗体被析构时会被调用)
    /// </summary>
    protected override void _onDiscard()
    {
        if (null != _m_wImgTextureWnd)
            _m_wImgTextureWnd.discard();
        _m_wImgTextureWnd = null;
    }

    /// <summary>
    /// 重载Mono和代码链接函数(当窗体和Mono脚本链接完成时会被调用，此时可以开始在代码部分初始化Mono上的各组件)
    /// </summary>
    protected override void _onWndInitDone()
    {
        // If the mono has no arms image, the field stays null; init then skips the icon but still
        // sets the level text.
        if (null != wnd.imgArms)
            _m_wImgTextureWnd = new WCGGuiWndTexture(wnd.imgArms);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void init(WCGTeamMemberLineUpActorInfo _actorInfo)
    {
        // Null actor info leaves the previous icon and level text unchanged.
        if (null == _actorInfo)
            return;

        if (null != _m_wImgTextureWnd)
            _m_wImgTextureWnd.setTexture(_actorInfo.ActorRefObj.icon);

        ALUGUICommon.setLabelTxt(wnd.levelText, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _actorInfo.cardLevelUIShow));
    }
}
