/*
 * Keeps an ordered list of UI queue nodes with the last entry on top, and drives their lifecycle.
 * Adding a node enters it, and removing one calls QuitNode followed by onCloseQuit or
 * onRollBackQuit. Most public operations first pop top nodes flagged isAllNodeOpQuitNode. They
 * then remove nodes by rules on isEnable, NeedAutoRemove, stage, view type or exact runtime type.
 * If a closed node had NeedEnterLastNode set, _enterLastNeedEnterNode re-enters the views below
 * it. Otherwise the notice manager's checkDone receives _tryTriggerTutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Collections.Generic;

using GarvaFen;

public class WCGGUIQueueMgr : WCGSingleton<WCGGUIQueueMgr>{

    /// <summary>
    /// Returns the last list entry, or null when the list is empty. Loops read it again after each
    /// removal to get the new top.
    /// </summary>
    public WCGUIQueueBaseNode _lastNode{
        get{
            return (_m_NodeList.Count == 0)
                ? null
                : _m_NodeList[_m_NodeList.Count - 1];
        }
    }

    /// <summary>
    /// Gates only the four ESC rollback methods; add, stage and force-close operations ignore it.
    /// </summary>
    private bool _m_bRollBackSwitch = true;
    /// <summary>
    /// Index 0 is the bottom. AddNode appends entries, and most removals pop from the end, though
    /// some methods remove a given node or type from any position.
    /// </summary>
    private List<WCGUIQueueBaseNode> _m_NodeList = new List<WCGUIQueueBaseNode>();


    //-------------------------------------------------------------------------
    //  Description : 拆除当前层 再添加节点 （用于切换）
    //  Return      :  
    //-------------------------------------------------------------------------
    public void quitCurAndAddNode(WCGUIQueueBaseNode _node, WCGUIQueueBaseNode _checkLastNode = null){
        // Flagged nodes are popped first, so _checkLastNode is compared with the top that remains
        // afterwards.
        _quitAllNodeOpQuitNode();

        WCGUIQueueBaseNode _curLastNode = null;

        _curLastNode = _lastNode;

        // Nothing is closed or added when the list is empty or the expected top differs. For
        // example, passing a popup that is already gone leaves _node unadded.
        if (_curLastNode == null ||
            (_checkLastNode != null && _checkLastNode != _curLastNode)
        ) {
            return;
        }

        // The top leaves the list before its callbacks run, so code inside QuitNode or onCloseQuit
        // already sees the next node as _lastNode.
        _removeLastNode();
        _curLastNode.QuitNode();
        _curLastNode.onCloseQuit();

        if (_node == null) {
            return;
        }

        AddNode(_node);
    }

    //-------------------------------------------------------------------------
    //  Description : 添加一个节点
    //  Return      :  
    //-------------------------------------------------------------------------
    public void AddNode(WCGUIQueueBaseNode _node){
        // Null returns before anything is popped, so AddNode(null) has no side effects.
        if (_node == null) {
            return;
        }

        _quitAllNodeOpQuitNode();
        WCGUIQueueBaseNode _curLastNode = _lastNode; 

        // ADDITION nodes stack on whatever is open. Any other type first closes tops that are
        // disabled or auto-removed, stopping at the first node that is neither. Example: for
        // [Main, PopupA(auto), PopupB(auto)], PopupB closes, then PopupA, and the loop stops at
        // Main.
        if (_node.nodeType != EWCGUIQueueNodeType.ADDITION) {
            while (_curLastNode != null) {
                if (!_curLastNode.isEnable || _curLastNode.NeedAutoRemove) {
					_removeLastNode();
                    _curLastNode.QuitNode();
                    _curLastNode.onCloseQuit();
					_curLastNode = _lastNode;
				} else {
                    break;
                }
            }
        }

		// Views above the topmost main-view node are quit but kept in the list, so a later
		// _enterLastNeedEnterNode can enter them again.
		if (_node.NeedEnterLastNode) {
			_quitLastViewNodes();
		}

        
        // A root node empties the list without calling QuitNode or onCloseQuit on the dropped
        // nodes.
        if (_node.isRootNode) {
            _m_NodeList.Clear();
        }


		_m_NodeList.Add(_node);
		_node.EnterNode();
	}

    //-------------------------------------------------------------------------
    //  Description : 返回界面上代表的默认层级 并自动
    //  Return      :  
    //-------------------------------------------------------------------------
    public void quitaStageToLastStageDefualt(EWCGUIQueueStageType _type, bool _needResumeDefaultNode = true){

        DoUIRollBackToQuitBattleStayNode();
    }

    public void quitStage(EWCGUIQueueStageType _type, bool _needResumeDefaultNode = true){
        _quitAllNodeOpQuitNode();
        WCGUIQueueBaseNode _curLastNode = _lastNode;

        bool _IsEnterLastNeedEnterNode = false;
        bool _IsRemoved = false;

        // Pops while the top node is disabled, auto-removed, in _type or in stage NONE, and stops
        // at the first node that fails all four. Example: with _type X, [Main(MAIN), Shop(X),
        // Tip(auto)] closes Tip, then Shop, and stops at Main.
        while (_curLastNode != null) {
            if (!_curLastNode.isEnable                  || 
                _curLastNode.NeedAutoRemove             || 
                _curLastNode.stageType == _type         ||
                _curLastNode.stageType == EWCGUIQueueStageType.NONE
            ) {

                _removeLastNode();
                _curLastNode.QuitNode();
                _curLastNode.onCloseQuit();

                // Latches true once any closed node needed the previous view; later nodes cannot
                // reset it.
                if (!_IsEnterLastNeedEnterNode) {
                    _IsEnterLastNeedEnterNode = _curLastNode.NeedEnterLastNode;
                }
                _IsRemoved = true;

				_curLastNode = _lastNode;
            }
            else {
                break;
            }
        }

        // 恢复原来有的界面
        if (!_needResumeDefaultNode ||
            !_IsEnterLastNeedEnterNode
        ) {
            if (_IsRemoved) {
                WCGSingleton<WCGUINoticeMgr>.instance.checkDone(_tryTriggerTutorial);
            }
            return;
        }

        _enterLastNeedEnterNode();
    }

    public void DoUIRollBackToQuitBattleStayNode(){
        _quitAllNodeOpQuitNode();

        bool _IsNeedEnterLastNode = false;
        WCGUIQueueBaseNode _curNode;

        // Scans from the top. Each NeedEnterLastNode node that is not a battle-stay node is closed
        // together with every node above it, and the scan breaks at the first battle-stay node.
        // Example: [Main(needEnter, stay), Page(needEnter), Tip] closes Tip, then Page, and breaks
        // at Main. Removing indices i and above keeps i-1 valid.
        for (int i = _m_NodeList.Count - 1; i >= 0; --i){

            _curNode = _m_NodeList[i];

            if (_curNode == null) {
                continue;
            }

            if (_curNode.NeedEnterLastNode) {

                if (_curNode.isQuitBattleStayNode) {
                    break;
                }

                WCGUIQueueBaseNode _quitNode = null;
                for (int j = _m_NodeList.Count - 1; j >= i; --j) {

                    _quitNode = _m_NodeList[j];
                    _m_NodeList.RemoveAt(j);
                    _quitNode.QuitNode();
                    _quitNode.onCloseQuit();
                }

                _IsNeedEnterLastNode = true;
            }            
        }

        // If nothing needing re-entry was closed, or nothing was closed at all, only the tutorial
        // check is queued.
        if (!_IsNeedEnterLastNode) {
            WCGSingleton<WCGUINoticeMgr>.instance.checkDone(_tryTriggerTutorial);
            return;
        }

        _enterLastNeedEnterNode();
    }
    
    //-------------------------------------------------------------------------
    //  Description : 退回到输入的类型
    //  Return      :  
    //-------------------------------------------------------------------------
    public void quitToUIView(EWCGUIQueueStageType _type, EWCGUIQueueUIViewType _uiView){
        _quitAllNodeOpQuitNode();
        WCGUIQueueBaseNode _curLastNode = _lastNode;

        bool _IsEnterLastNeedEnterNode = false;
        bool _IsRemoved = false;
        // Uses quitStage's rules plus one more: a node whose view type is set and differs from
        // _uiView is also closed.
        while (_curLastNode != null) {
            if (!_curLastNode.isEnable                  || 
                _curLastNode.NeedAutoRemove             || 
                _curLastNode.stageType == _type         ||
                _curLastNode.stageType == EWCGUIQueueStageType.NONE  ||
                (
                    _curLastNode.nodeUIViewType != EWCGUIQueueUIViewType.NONE &&
                    _curLastNode.nodeUIViewType != _uiView
                )
            ) {
				
                _removeLastNode();
                _curLastNode.QuitNode();
                _curLastNode.onCloseQuit();

                if (!_IsEnterLastNeedEnterNode) {
                    _IsEnterLastNeedEnterNode = _curLastNode.NeedEnterLastNode;
                }
                _IsRemoved = true;

				_curLastNode = _lastNode;
            }
            else {
                break;
            }
        }
        
        // 恢复原来有的界面
        if (!_IsEnterLastNeedEnterNode) {
            if (_IsRemoved) {
                WCGSingleton<WCGUINoticeMgr>.instance.checkDone(_tryTriggerTutorial);
            }
            return;
        }

        _enterLastNeedEnterNode();
    }
    
    //-------------------------------------------------------------------------
    //  Description : System ESC按键后返回处理
    //  Return      :  
    //-------------------------------------------------------------------------
    public void DoUIRollBackByEsc(){
        // This runs before the switch check, so flagged nodes are popped even while rollback is
        // closed.
        _quitAllNodeOpQuitNode();

        if (!_m_bRollBackSwitch) {
            return;
        }

        bool _IsNeedEnterLastNode = true;
        WCGUIQueueBaseNode _node = null;

        _node = _lastNode;

        // An ESC press with an empty list goes to _onError, which leads toward exiting the game.
        if (_node == null) {
            _onError();
            return;
        }

        if (!_node.IsCanRollBackQuit) {
            _node.onCannotEscBack();
            return;
        }

		// ESC removal calls onRollBackQuit instead of onCloseQuit, so a node can tell a back press
		// from a forced close.
		_removeLastNode();
		_node.QuitNode();

        _node.onRollBackQuit();

        _IsNeedEnterLastNode = _node.NeedEnterLastNode;

        if (_IsNeedEnterLastNode) {
            _enterLastNeedEnterNode();
        } else {
            WCGSingleton<WCGUINoticeMgr>.instance.checkDone(_tryTriggerTutorial);
        }
        

    }

    public void DoUIRollBackByEsc(WCGUIQueueBaseNode _checkLastNode){
        _quitAllNodeOpQuitNode();

        if (!_m_bRollBackSwitch) {
            return;
        }

        bool _IsNeedEnterLastNode = true;
        WCGUIQueueBaseNode _node = null;

        // A node that refuses ESC stays on the list and only gets its callback.
        if (_checkLastNode != null && _m_NodeList.Contains(_checkLastNode) && !_checkLastNode.IsCanRollBackQuit) {
            _checkLastNode.onCannotEscBack();
            return;
        }
        // The given node may sit anywhere in the list. Nodes above it stay in the list and are not
        // quit, and an absent node ends the call.
        if (!_removeLastNode(_checkLastNode)) {
            return;
        }
        
        _node = _checkLastNode;

        if (_node == null) {
            return;
        }

        if (!_node.IsCanRollBackQuit) {
            _node.onCannotEscBack();
            return;
        }

		_node.QuitNode();

        _node.onRollBackQuit();

        _IsNeedEnterLastNode = _node.NeedEnterLastNode;

        if (_IsNeedEnterLastNode) {
            _enterLastNeedEnterNode();
        } else {
            WCGSingleton<WCGUINoticeMgr>.instance.checkDone(_tryTriggerTutorial);
        }
    }

    //-------------------------------------------------------------------------
    //  Description : System ESC按键后返回处理
    //  Return      :  
    //-------------------------------------------------------------------------
    public void ForceDoUIRollBackByEscByType(Type _forceType){
        _quitAllNodeOpQuitNode();

        if (!_m_bRollBackSwitch) {
            return;
        }

        bool _IsNeedEnterLastNode = true;
        WCGUIQueueBaseNode _node = null;

        // Matches the topmost node whose exact runtime type equals _forceType; subclass instances
        // do not match.
        for (int i = _m_NodeList.Count - 1; i >= 0; --i) {
            if (_m_NodeList[i] != null && _m_NodeList[i].GetType() == _forceType) {
                _node = _m_NodeList[i];
                break;
            }
        }
        if (_node != null && !_node.IsCanRollBackQuit) {
            _node.onCannotEscBack();
            return;
        }

        // Both searches run from the end and skip null entries, so this removes the same node that
        // was checked above.
        _node = _removeLastNode(_forceType);

        if (_node == null) {
            return;
        }
        
        

        if (_node == null) {
            return;
        }

        if (!_node.IsCanRollBackQuit) {
            _node.onCannotEscBack();
            return;
        }

		_node.QuitNode();

        _node.onRollBackQuit();

        _IsNeedEnterLastNode = _node.NeedEnterLastNode;

        if (_IsNeedEnterLastNode) {
            _enterLastNeedEnterNode();
        } else {
            WCGSingleton<WCGUINoticeMgr>.instance.checkDone(_tryTriggerTutorial);
        }
    }

    public void DoUIRollBackByEscByType(Type _lastNodeType){
        _quitAllNodeOpQuitNode();

        if (!_m_bRollBackSwitch) {
            return;
        }

        bool _IsNeedEnterLastNode = true;
        WCGUIQueueBaseNode _node = null;

        _node = _lastNode;

        // Acts only when the top node's exact type matches; a match deeper in the list is left
        // alone.
        if (_node == null || _lastNodeType != _node.GetType()) {
            return;
        }

        if (!_node.IsCanRollBackQuit) {
            _node.onCannotEscBack();
            return;
        }

		_removeLastNode();
		_node.QuitNode();

        _node.onRollBackQuit();

        _IsNeedEnterLastNode = _node.NeedEnterLastNode;

        if (_IsNeedEnterLastNode) {
            _enterLastNeedEnterNode();
        } else {
            WCGSingleton<WCGUINoticeMgr>.instance.checkDone(_tryTriggerTutorial);
        }
    }

    public void DoUIRollBackAllDisableNode(){
        _quitAllNodeOpQuitNode();
        WCGUIQueueBaseNode _curLastNode = _lastNode;

        bool _IsNeedEnterLastNode = false;
        while (_curLastNode != null) {
            if (!_curLastNode.isEnable) {
                
                _removeLastNode();
                _curLastNode.QuitNode();
                _curLastNode.onCloseQuit();

                if (!_IsNeedEnterLastNode) {
                    _IsNeedEnterLastNode = _curLastNode.NeedEnterLastNode;
                }

				_curLastNode = _lastNode;
            }
            else {
                break;
            }
        }

        // Unlike quitStage, the tutorial check is queued here even when no node was closed.
        if (!_IsNeedEnterLastNode) {
            WCGSingleton<WCGUINoticeMgr>.instance.checkDone(_tryTriggerTutorial);
            return;
        }

        _enterLastNeedEnterNode();
    }
    public void forceCloseLastNode(){
        _quitAllNodeOpQuitNode();

        bool _IsNeedEnterLastNode = true;
        WCGUIQueueBaseNode _node = null;

        _node = _lastNode;

        // Skips the rollback switch and IsCanRollBackQuit, and an empty list just returns without
        // reaching _onError.
        if (_node == null) {
            return;
        }

		_removeLastNode();
		_node.QuitNode();

        _node.onCloseQuit();

        _IsNeedEnterLastNode = _node.NeedEnterLastNode;

        if (_IsNeedEnterLastNode) {
            _enterLastNeedEnterNode();
        } else {
            WCGSingleton<WCGUINoticeMgr>.instance.checkDone(_tryTriggerTutorial);
        }
    }

    public void forceCloseLastNode(WCGUIQueueBaseNode _checkLastNode){

        // A null argument returns before the flagged top nodes are popped.
        if (_checkLastNode == null) {
            return;
        }
        
        _quitAllNodeOpQuitNode();

        bool _IsNeedEnterLastNode = true;
        WCGUIQueueBaseNode _node = null;

        if (!_removeLastNode(_checkLastNode)) {
            return;
        }
        
        _node = _checkLastNode;

        if (_node == null) {
            return;
        }


        _node.QuitNode();
        _node.onCloseQuit();

        _IsNeedEnterLastNode = _node.NeedEnterLastNode;

        if (_IsNeedEnterLastNode) {
            _enterLastNeedEnterNode();
        } else {
            WCGSingleton<WCGUINoticeMgr>.instance.checkDone(_tryTriggerTutorial);
        }
    }

    public void forceCloseNodeByType(Type _forceType){
        _quitAllNodeOpQuitNode();

        bool _IsNeedEnterLastNode = true;
        WCGUIQueueBaseNode _node = null;

        // Removes the topmost exact-type match from any position without checking
        // IsCanRollBackQuit or the switch, but reports it through onRollBackQuit.
        _node = _removeLastNode(_forceType);

        if (_node == null) {
            return;
        }

        if (_node == null) {
            return;
        }

		_node.QuitNode();

        _node.onRollBackQuit();

        _IsNeedEnterLastNode = _node.NeedEnterLastNode;

        if (_IsNeedEnterLastNode) {
            _enterLastNeedEnterNode();
        } else {
            WCGSingleton<WCGUINoticeMgr>.instance.checkDone(_tryTriggerTutorial);
        }
    }

    public void forceCloseLastNodeByType(Type _lastNodeType){
        if (_lastNodeType == null) {
            return;
        }
        _quitAllNodeOpQuitNode();

        bool _IsNeedEnterLastNode = true;
        WCGUIQueueBaseNode _node = null;

        _node = _lastNode;

        if (_node == null || _lastNodeType != _node.GetType()) {
            return;
        }

		_removeLastNode();
		_node.QuitNode();

        _node.onCloseQuit();

        _IsNeedEnterLastNode = _node.NeedEnterLastNode;

        if (_IsNeedEnterLastNode) {
            _enterLastNeedEnterNode();
        } else {
            WCGSingleton<WCGUINoticeMgr>.instance.checkDone(_tryTriggerTutorial);
        }
    }

    //-------------------------------------------------------------------------
    //  Description : 清除当前节点的不需要的界面
    //  Return      :  
    //-------------------------------------------------------------------------
    protected void _quitLastViewNodes(){

        if (_m_NodeList.Count <= 0) {
            return;
        }

        WCGUIQueueBaseNode _node = null;

        for (int i = _m_NodeList.Count - 1; i >= 0; --i) {

            _node = _m_NodeList[i];

            if (_node == null) {
                continue;
            }

            // The topmost main-view node and everything below it stay shown, and only nodes above
            // it get QuitNode. Example: [Main, Page(main view), Tip1, Tip2] quits Tip1 and Tip2.
            if (_node.IsMainViewNode) {

                for (int j = i + 1;j < _m_NodeList.Count; ++j) {
                    _node = _m_NodeList[j];
                    _node.QuitNode();
                }

                return;
            }
        }

        // If the list has no main-view node, every node is quit, bottom first.
        for (int i = 0; i < _m_NodeList.Count; ++i) {
            _node = _m_NodeList[i];
            _node.QuitNode();
        }

    }

    /// <summary>
    /// Closes consecutive flagged top nodes and stops at the first unflagged one, so flagged nodes
    /// lower in the list remain.
    /// </summary>
    protected void _quitAllNodeOpQuitNode(){
        WCGUIQueueBaseNode _curLastNode = _lastNode;

        while (_curLastNode != null) {
            if (_curLastNode.isAllNodeOpQuitNode) {
                
                _removeLastNode();
                _curLastNode.QuitNode();
                _curLastNode.onCloseQuit();
				_curLastNode = _lastNode;
            }
            else {
                break;
            }
        }

    }

    protected void _enterLastNeedEnterNode(){

        // An empty list gets the default root through AddNode, which also enters it.
        if (_m_NodeList.Count <= 0) {
            AddNode(_getDefaultRootNode());
            return;
        }

        WCGUIQueueBaseNode _curLastNode = _lastNode;

        // Disabled tops are closed so they are not re-entered; if this empties the list, the loops
        // below enter nothing.
        while (_curLastNode != null) {
            if (!_curLastNode.isEnable) {
                
                _removeLastNode();
                _curLastNode.QuitNode();
                _curLastNode.onCloseQuit();
				_curLastNode = _lastNode;
            }
            else {
                break;
            }
        }

        _curLastNode = null;

        for (int i = _m_NodeList.Count - 1; i >= 0; --i) {

            _curLastNode = _m_NodeList[i];

            if (_curLastNode == null) {
                continue;
            }

            // Enters the topmost main-view node and every node above it, bottom to top. Example:
            // [Main, Page(main view), Tip] enters Page, then Tip.
            if (_curLastNode.IsMainViewNode) {

                for (int j = i; j < _m_NodeList.Count; ++j) {
                    _curLastNode = _m_NodeList[j];
                    _curLastNode.EnterNode();
                }

                return;
            }
        }

        for (int i = 0, _count = _m_NodeList.Count; i < _count; ++i) {
            _curLastNode = _m_NodeList[i];
            _curLastNode.EnterNode();
        }
    }

    public void OpenRollBack(){
        _m_bRollBackSwitch = true;
    }

    public void CloseRollBack(){
        _m_bRollBackSwitch = false;
    }
    
    /// <summary>
    /// Drops every node without any QuitNode or onCloseQuit callbacks.
    /// </summary>
    public void Clear(){
        _m_NodeList.Clear();
    }

    //-------------------------------------------------------------------------
    //  Description : 未知错误的退出处理
    //  Return      :  
    //-------------------------------------------------------------------------
    protected void _onError(){
        // If the SDK data reports its own exit tip box, exit is requested at once. Otherwise a
        // two-button message with localized texts is shown, and its supplied callback requests the
        // exit.
        if (WCGSingleton<WCGSDKDataMgr>.instance.isHaveSDKExitTipBox) {

            WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.reqExitGame();
        }
        else {

            WCGPMesMgr pMesMgr = WCGPMesMgr.instance;
            pMesMgr.showTwoBtnMes(
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*quit_game"),
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*play_more"),
                null,
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*quit"),
                () => {
                    WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.reqExitGame();
                }
            );
        }
    }

    protected WCGUIQueueBaseNode _getDefaultRootNode(){
        return WCGGUIWndQueueMainNode.instance;
    }

    protected WCGUIQueueBaseNode _removeLastNode(){
        if (_m_NodeList.Count <= 0) {
            return null;
        }

        WCGUIQueueBaseNode _ret = _m_NodeList[_m_NodeList.Count - 1];
        _m_NodeList.RemoveAt(_m_NodeList.Count - 1);
        return _ret;
    }

    /// <summary>
    /// Removes the first entry found from the top that equals _node by reference. Callers run the
    /// node's callbacks themselves.
    /// </summary>
    protected bool _removeLastNode(WCGUIQueueBaseNode _node){

        for (int i = _m_NodeList.Count - 1; i >= 0; --i) {
            if (_m_NodeList[i] == _node) {
                _m_NodeList.RemoveAt(i);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the removed topmost non-null exact-type match, or null when none matches.
    /// </summary>
    protected WCGUIQueueBaseNode _removeLastNode(Type _lastNodeType){
        WCGUIQueueBaseNode _curNode = null;

        for (int i = _m_NodeList.Count - 1; i >= 0; --i) {

            _curNode = _m_NodeList[i];

            if (_curNode == null) {
                continue;
            }

            if (_curNode.GetType() == _lastNodeType) {
                _m_NodeList.RemoveAt(i);
                return _curNode;
            }
        }

        return null;
    }

    private void _tryTriggerTutorial() {

        // The current game stage must be an _ATWCGBasicGameStage and the current UI scene an
        // initialized _AWCGBasicUIScene, and both must report needCheckTutorial.
        if (!(ALGameStageCore.instance.curGameStage is _ATWCGBasicGameStage) ||
            !((_ATWCGBasicGameStage)ALGameStageCore.instance.curGameStage).needCheckTutorial ||
            !(ALSceneCore.instance.getCurScene ((int)ENum_ALSceneOwnerType.UI) is _AWCGBasicUIScene) ||
            !ALSceneCore.instance.getCurScene((int)ENum_ALSceneOwnerType.UI).isInited ||
            !((_AWCGBasicUIScene)ALSceneCore.instance.getCurScene((int)ENum_ALSceneOwnerType.UI)).needCheckTutorial
        ) {
            return;
        }

        // The trigger is deferred one frame, and isInTutorial is read at that point, so a tutorial
        // that starts in between suppresses the message.
        ALMonoTaskMgr.instance.addNextFrameTask(
            ALCommonActionMonoTask.createCommonActionTask(
                () => {
                    if (WCGSingleton<WCGGame>.instance.isInTutorial) {
                        return;
                    }
                    WinMsg.SendMsg(WinMsgType.TRIGGER_TUTORIAL);
                }
            )
        );
    }
}
