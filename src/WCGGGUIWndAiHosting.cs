/*
 * Wraps the AI-hosting overlay window as a singleton on the addition layer and wires its one
 * button to leave AI control. A click on the button, or any phase of a drag on it, sends a
 * leave-AI-control message for the own team's group. Then, if the battle manager reports that the
 * battle has not started and the own player is still AI-controlled, the AI-hosting addition scene
 * is closed. The handlers are hooked in _onWndInitDone, only once the window object exists.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndAiHosting : _AWCGGGUIBasicWnd<WCGGGUIMonoAiHosting> 
{
    /// <summary>
    /// Created when the class loads; the instance getter also creates it again if it is null.
    /// </summary>
    static private WCGGGUIWndAiHosting _g_instance = new WCGGGUIWndAiHosting();

    #region
    protected  WCGGGUIWndAiHosting() : base(EALUIWndLayer.ADDITION)
    {

    }
    static public WCGGGUIWndAiHosting instance
    {
        get
        {
            if (_g_instance == null)
                _g_instance = new WCGGGUIWndAiHosting();
            return _g_instance;
        }
    }
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoAiHosting.assetPath; }
    }
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoAiHosting.objName; }
    }
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }
    #endregion

    #region 回调函数
    protected override void _onShowWnd()
    {
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    { 
    }
    protected override void _onDiscard()
    {
    }
    protected override void _onWndInitDone()
    {
        if (wnd == null)
        { 
            return; 
        }

        //添加取消AI托管按钮点击事件
		ALUGUICommon.combineBtnClick(wnd.quiteAIHostingBtn, _onQuiteAiHostingBtnClick);

        // Begin-drag, drag and end-drag all route to DragCancelBtn, so a drag over the button acts
        // like a click.
        ALUGUICommon.combineBeginDrag(wnd.quiteAIHostingBtn, DragCancelBtn);
        ALUGUICommon.combineDrag(wnd.quiteAIHostingBtn, DragCancelBtn);
        ALUGUICommon.combineEndDrag(wnd.quiteAIHostingBtn, DragCancelBtn);
    }
    #endregion

    /// <summary>
    /// The drag position is ignored, and the click handler is called with a null button, which it
    /// does not read.
    /// </summary>
    private void DragCancelBtn(Vector2 _position)
    {
        _onQuiteAiHostingBtnClick(null);
    }

    #region 内部行为响应
    private void _onQuiteAiHostingBtnClick(GameObject _btn)
    {
		//退出AI托管
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_010_BattleOp.make_010_040_LeaveBattleAIControl(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id));
       
        // The scene is closed only before battle start and only while the own player is still
        // marked as AI-controlled; otherwise only the message goes out.
        if (_AWCGGStageBattle.instance != null && _AWCGGStageBattle.instance.BattleMgr != null && !_AWCGGStageBattle.instance.BattleMgr.isBattleStart
            && _AWCGGStageBattle.instance.BattleMgr.SelfTeam != null && _AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player != null)
        {
            if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player.IsAiControl)
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAiHosting>.instance.quitScene();
        }
    }
    #endregion

}
