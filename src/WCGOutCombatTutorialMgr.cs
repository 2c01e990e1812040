/*
 * Guides the player toward the next out-of-combat tutorial by treating UI locations (stage, scene,
 * view) as nodes of a directed graph built from the tutorial edge config. init must run before any
 * lookup: it registers the message handlers and builds the nodes and edges, and clear undoes both.
 * On a trigger message the current tutorial is taken from the cache or from
 * OutCombatTutorialInfo.getReadyTutorial. If the player already stands on the tutorial's end node,
 * its info is shown. Otherwise a breadth-first findPath runs from the current location, and only
 * the first edge's info is shown as the next step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGOutCombatTutorialMgr : WCGSingleton<WCGOutCombatTutorialMgr> {
	//--- class
	public class TutoriaEdge {
		/// <summary>
		/// Config for this edge; its end_node_id is what findEdge and findPath compare against.
		/// </summary>
		private WCGTutoriaEdgeRef										_m_erEdgeRef;
		private TutoriaNode													_m_tTargetNode;

		public TutoriaEdge(WCGTutoriaEdgeRef _edgeRef, TutoriaNode _targetNode) {
			_m_erEdgeRef = _edgeRef;
			_m_tTargetNode = _targetNode;
		}

		public WCGTutoriaEdgeRef EdgeRef { get { return _m_erEdgeRef; } }
		public TutoriaNode targetNode { get { return _m_tTargetNode; } }
	}

	public class TutoriaNode {
		private WCGTutorialNodeID										nodeId;
		private List<TutoriaEdge>										edgeList;

		/// <summary>
		/// Scratch state for findPath: the node it was reached from and its distance from the
		/// start. resetCalInfo sets the distance to -1, meaning unvisited.
		/// </summary>
		private TutoriaNode													_m_tnTmpSrcNode;
		private int																	_m_iCurLen;

		public TutoriaNode(WCGTutorialNodeID _nodeId) {
			nodeId = _nodeId;
			edgeList = new List<TutoriaEdge>();
			_m_tnTmpSrcNode = null;
			_m_iCurLen = 0;
		}

		public void setLen(TutoriaNode _srcNode, int _len) {
			_m_tnTmpSrcNode = _srcNode;
			_m_iCurLen = _len;
		}

		public void resetCalInfo() {
			_m_tnTmpSrcNode = null;
			_m_iCurLen = -1;
		}

		public WCGTutorialNodeID NodeId { get { return nodeId; } }
		public List<TutoriaEdge> EdgeList { get { return edgeList; } }
		public TutoriaNode tmpSrcNode { get { return _m_tnTmpSrcNode; } }
		public int curLen { get { return _m_iCurLen; } }

		public TutoriaEdge findEdge(WCGTutorialNodeID _targetId) {
			// Returns the first edge going to the target id, or null if there is none.
			return edgeList.Find(item => (item.EdgeRef.end_node_id == _targetId));
		}

		public override string ToString() {
			return string.Format("nodeId:  {0},  edgeList.Count:  {1}",
					nodeId, edgeList.Count
				);
		}
	}

	//--- property
	private List<TutoriaNode>									_m_lNodeList;
	/// <summary>
	/// Makes init idempotent until clear resets it.
	/// </summary>
	private bool															_m_bIsInit;

	/// <summary>
	/// The cached tutorial is reused by later triggers until it is marked done, quit or reset.
	/// </summary>
	private WCGOutCombatTutorialRef						_m_trCurTutorial;
	public WCGOutCombatTutorialRef curTutorial { get { return _m_trCurTutorial; } }

	//--- func
	public WCGOutCombatTutorialMgr() {
	}

	/// <summary>
	/// Linear search; _m_lNodeList is only created by init, so this needs init to have run.
	/// </summary>
	public TutoriaNode findNode(WCGTutorialNodeID _nodeId) {
		TutoriaNode _node = null;
		for (int i = 0; i < _m_lNodeList.Count; ++i) {
			_node = _m_lNodeList[i];
			if (_node.NodeId == _nodeId) return _node;
		}
		return null;
	}

	public void init() {
		// A repeated init returns before registering the handlers a second time.
		if (_m_bIsInit) return;
		//--- 消息
		WinMsg.RegisterMsg(WinMsgType.TRIGGER_TUTORIAL,		_onTriggerTutorial);
		WinMsg.RegisterMsg(WinMsgType.COMPLETE_ALL_TUTORIAL,		_onCompleteAllTutorial);
		WinMsg.RegisterMsg(WinMsgType.RESET_ALL_TUTORIAL,		_onResetAllTutorial);
		WinMsg.RegisterMsg(WinMsgType.QUIT_CURRENT_TUTORIAL,	_onQuitCurrentTutorial);

		_m_bIsInit = true;
		_m_trCurTutorial = null;
		_m_lNodeList = new List<TutoriaNode>();
		//---
		WCGTutoriaEdgeRef _edgeRef = null;
		// The first pass creates a node for every start and end id, so the second pass can resolve
		// each edge's target node.
		for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.tutorialEdgeList.Count; ++i) {
			_edgeRef = WCGSingleton<WCGRefCoreMgr>.instance.tutorialEdgeList[i];
			TutoriaNode _node = findNode(_edgeRef.start_node_id);
			if (_node == null) {
				_node = new TutoriaNode(_edgeRef.start_node_id);
				_m_lNodeList.Add(_node);
			}
			_node = findNode(_edgeRef.end_node_id);
			if (_node == null) {
				_node = new TutoriaNode(_edgeRef.end_node_id);
				_m_lNodeList.Add(_node);
			}
		}

		for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.tutorialEdgeList.Count; ++i) {
			_edgeRef = WCGSingleton<WCGRefCoreMgr>.instance.tutorialEdgeList[i];
			TutoriaNode _node = findNode(_edgeRef.start_node_id);
			if (_node == null) {
				_node = new TutoriaNode(_edgeRef.start_node_id);
				_m_lNodeList.Add(_node);
			}
			// Every config edge is added, including duplicates between the same pair of nodes.
			_node.EdgeList.Add(new TutoriaEdge(_edgeRef, findNode(_edgeRef.end_node_id)));
		}
	}

	public void clear() {
		if (_m_lNodeList != null) _m_lNodeList.Clear();
		_m_bIsInit = false;
		_m_trCurTutorial = null;

		//--- 消息
		WinMsg.UnregisterMsg(WinMsgType.TRIGGER_TUTORIAL,		_onTriggerTutorial);
		WinMsg.UnregisterMsg(WinMsgType.COMPLETE_ALL_TUTORIAL,		_onCompleteAllTutorial);
		WinMsg.UnregisterMsg(WinMsgType.RESET_ALL_TUTORIAL,		_onResetAllTutorial);
		WinMsg.UnregisterMsg(WinMsgType.QUIT_CURRENT_TUTORIAL,	_onQuitCurrentTutorial);
	}

	public void quitOutCombatTutorial() {
		if (_m_trCurTutorial != null) {
			_m_trCurTutorial = null;
		}
		if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>.instance.isEntered) {
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>.instance.quitScene();
		}
	}

	public List<TutoriaEdge> findPath(WCGTutorialNodeID _start, WCGTutorialNodeID _end) {
		// Every node is reset to -1 before the search, and only the start node is then set to 0.
		for (int i = 0; i < _m_lNodeList.Count; ++i) _m_lNodeList[i].resetCalInfo();
		List<TutoriaNode> _que = new List<TutoriaNode>();
		TutoriaNode _node = null;

		_node = findNode(_start);
		if (_node == null) return null;
		_node.setLen(null, 0);
		_que.Add(_node);

		int _ifind = 0;
		TutoriaNode _siFindNode = null;
		// Breadth-first search uses an index into a growing list as its queue; the curLen >= 0
		// check lets each node in at most once.
		while (_ifind < _que.Count) {
			_node = _que[_ifind];
			if (_node == null) continue;

			TutoriaEdge _edge = null;
			for (int i = 0; i < _node.EdgeList.Count; ++i) {
				_edge = _node.EdgeList[i];
				if (_edge == null) continue;
				if (_edge.targetNode.curLen >= 0) continue;

				_edge.targetNode.setLen(_node, _node.curLen+1);
				// The search stops as soon as the end node is found; _siFindNode is then the end
				// node's predecessor, not the end node itself.
				if (_edge.EdgeRef.end_node_id == _end) {
					_siFindNode = _node; break;
				}

				_que.Add(_edge.targetNode);
			}
			if (_siFindNode != null) break;

			++_ifind;
		}

		if (_siFindNode == null) return null;
		List<TutoriaEdge> _edgeList = new List<TutoriaEdge>();
		_node = _siFindNode;
		var _curNodeId = _end;
		// Walks back through tmpSrcNode and inserts each edge at the front. For A->B->C with end
		// C: B gives edge B->C, then A (curLen 0) gives A->B, then the null source stops the walk,
		// giving [A->B, B->C].
		while (_node != null && (_node.curLen >= 0 || _node.tmpSrcNode == null)) {
			_edgeList.Insert(0, _node.findEdge(_curNodeId));
			_curNodeId = _node.NodeId;
			_node = _node.tmpSrcNode;
		}

		return _edgeList;
	}

	private void _doTutorial(WCGOutCombatTutorialRef _tutorialRef) {
		if (_tutorialRef == null) return;
		// The current location is built from the active game stage and UI scene and view types.
		WCGTutorialNodeID _curTutorialNodeId = new WCGTutorialNodeID(
				_ATWCGBasicGameStage.curWCGGameStageType,
				_AWCGBasicUIScene.curWCGUISceneType, _AWCGBasicUIScene.curWCGUIViewType
			);
		if (_tutorialRef.end_node_id == _curTutorialNodeId) {
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>.instance.showTutorial(_tutorialRef.tutorial_info);
			return;
		}
		List<TutoriaEdge> _edgeList =  findPath(_curTutorialNodeId, _tutorialRef.end_node_id);
		if (_edgeList == null || _edgeList.Count == 0) return;
		// Only the first step is shown; a later trigger from the new location shows the following
		// step.
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>.instance.showTutorial(_edgeList[0].EdgeRef.tutorial_info);
	}

	private void _onTriggerTutorial(params object[] _objs) {
		// Triggers are ignored while the game's isInTutorial flag is set.
		if (WCGSingleton<WCGGame>.instance.isInTutorial) return;
		if (_m_trCurTutorial != null) {
			_doTutorial(_m_trCurTutorial);
			return;
		}

		OutCombatTutorialInfo _info = WCGSingleton<WCGRemarkSysMgr>.instance.getTutorialInfo();
		if (_info == null) return;
		// The chosen tutorial is cached, so later triggers keep leading toward the same target.
		_m_trCurTutorial = _info.getReadyTutorial();
		if (_m_trCurTutorial != null) _doTutorial(_m_trCurTutorial);
	}

	public void setTutorialDone(List<long> _idList) {
		if (_idList == null) return;

		OutCombatTutorialInfo _info = WCGSingleton<WCGRemarkSysMgr>.instance.getTutorialInfo();
		if (_info == null) return;

		_info.setTutorialEnd(_idList);
		_m_trCurTutorial = null;
		// Other listeners receive the finished id list.
		WinMsg.SendMsg(WinMsgType.SET_TUTORIAL_DONE, _idList);
		// The next tutorial is picked up one frame later through the same trigger handler.
		ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(
				() => _onTriggerTutorial()
			));
	}

	public void forceTutorialStartWith(long _tutorialId) {
		// All progress is reset first. If the id is not in the config list, the method returns
		// with progress still cleared and nothing triggered.
		_onResetAllTutorial();

		int _ind = WCGSingleton<WCGRefCoreMgr>.instance.outCombatTutorialList.FindIndex(tutorial => (tutorial.id == _tutorialId));
		if (_ind < 0) return;
		OutCombatTutorialInfo _info = WCGSingleton<WCGRemarkSysMgr>.instance.getTutorialInfo();
		if (_info == null) return;
		List<WCGOutCombatTutorialRef> _list =  WCGSingleton<WCGRefCoreMgr>.instance.outCombatTutorialList;
		// Every tutorial before the target in list order is marked done, each with its own save;
		// for list [10, 20, 30] and id 30, ids 10 and 20 are marked.
		for (int i = 0; i < _ind; ++i) {
			_info.setTutorialEnd(_list[i].id);
		}
		_m_trCurTutorial = null;
		_onTriggerTutorial();
	}

	private void _onCompleteAllTutorial(params object[] _objs) {
		List<long> _list = new  List<long>();
		// Every configured id is collected, including disabled ones.
		for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.outCombatTutorialList.Count; ++i) {
			_list.Add(WCGSingleton<WCGRefCoreMgr>.instance.outCombatTutorialList[i].id);
		}
		OutCombatTutorialInfo _info = WCGSingleton<WCGRemarkSysMgr>.instance.getTutorialInfo();
		if (_info == null) return;

		_info.setTutorialEnd(_list);
		_m_trCurTutorial = null;
		// Both the tutorial overlay and the movement mask scene are closed if they are open.
		if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>.instance.isEntered) {
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>.instance.quitScene();
		}
		if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMovementMask>.instance.isEntered) {
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMovementMask>.instance.quitScene();
		}
	}

	private void _onResetAllTutorial(params object[] _objs) {
		OutCombatTutorialInfo _info = WCGSingleton<WCGRemarkSysMgr>.instance.getTutorialInfo();
		if (_info == null) return;
		// Only the stored bits are cleared; the cached current tutorial and any open scene are
		// left as they are.
		_info.resetAllTutorial();
	}

	private void _onQuitCurrentTutorial(params object[] _objs) {
		if (_m_trCurTutorial == null) return;
		// Acts only while a tutorial is cached and the game's isInTutorial flag is set.
		if (!WCGSingleton<WCGGame>.instance.isInTutorial) return;

		_m_trCurTutorial = null;

		if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>.instance.isEntered) {
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>.instance.quitScene();
		}
		if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMovementMask>.instance.isEntered) {
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneMovementMask>.instance.quitScene();
		}
	}

	public bool isTutorialDone(long _id) {
		OutCombatTutorialInfo _info = WCGSingleton<WCGRemarkSysMgr>.instance.getTutorialInfo();
		// Returns false when no info object exists, whereas unknown or disabled ids in an existing
		// info count as done.
		if (_info == null) return false;
		return _info.isTutorialDone(_id);
	}
}
