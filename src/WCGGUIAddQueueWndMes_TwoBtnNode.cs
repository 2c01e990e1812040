/*
生命周期：Unity执行(10 WCGGUIAddQueueWndMes_TwoBtnNode)
编码规则：UTF-8
File:		WCGGUIAddQueueWndMes_TwoBtnNode.cs
Function:	界面队列操作：弹出消息框两个按钮
Time:		2016/3/31
 */
using UnityEngine;

/// <summary>
/// Queue node that shows a two-button message box. Each button is bound to a private handler that
/// closes this node in the queue, marks it done and runs that button's caller action on the next
/// frame. An optional cancel action, set only by the longer constructor, is passed to closeMes when
/// the node cannot go back by escape. Like the one-button node, it allows no rollback and has no
/// parent node.
/// </summary>
public class WCGGUIAddQueueWndMes_TwoBtnNode : WCGUIQueueBaseNode
{
	// Member:
	private string _m_sMes;
	private string _m_sleftBtnTxt;
	private string _m_srightBtnTxt;
	private System.Action _m_dClickLeftBtnDelegate;
	private System.Action _m_dClickRightBtnDelegate;
	private System.Action _m_dCancelDelegate;
	private LANRARIAMesItem_TwoBtn _m_MesObj;
	private bool _m_bIsDone;

	// Interface:
	public WCGGUIAddQueueWndMes_TwoBtnNode(string _mes, string _leftBtnTxt,System.Action _clickLeftBtnDelegate,string _rightBtnTxt, System.Action _clickRightBtnDelegate)
		:base(EWCGUIQueueStageType.NONE,EWCGUIQueueNodeType.ADDITION)
	{
		_m_sMes = _mes;	
		_m_sleftBtnTxt = _leftBtnTxt;
		_m_srightBtnTxt = _rightBtnTxt;
		_m_dClickLeftBtnDelegate = _clickLeftBtnDelegate;
		_m_dClickRightBtnDelegate = _clickRightBtnDelegate;
		// The short constructor has no cancel argument, so closeMes later gets null.
		_m_dCancelDelegate = null;
		_m_bIsDone = false;
		// The message item is bound to the private handlers rather than to the caller's actions,
		// so every click passes through the queue close and the done flag first.
		_m_MesObj = new LANRARIAMesItem_TwoBtn(_m_sMes, _m_sleftBtnTxt, _leftclickDelegate,_m_srightBtnTxt, _rightclickDelegate);
	}
	public WCGGUIAddQueueWndMes_TwoBtnNode(string _mes, string _leftBtnTxt,System.Action _clickLeftBtnDelegate,string _rightBtnTxt, System.Action _clickRightBtnDelegate,System.Action _cancelDelegate)
		:base(EWCGUIQueueStageType.NONE,EWCGUIQueueNodeType.ADDITION)
	{
		_m_sMes = _mes;	
		_m_sleftBtnTxt = _leftBtnTxt;
		_m_srightBtnTxt = _rightBtnTxt;
		_m_dClickLeftBtnDelegate = _clickLeftBtnDelegate;
		_m_dClickRightBtnDelegate = _clickRightBtnDelegate;
		_m_dCancelDelegate = _cancelDelegate;
		_m_bIsDone = false;
		_m_MesObj = new LANRARIAMesItem_TwoBtn(_m_sMes, _m_sleftBtnTxt, _leftclickDelegate,_m_srightBtnTxt, _rightclickDelegate);
	}
	
	// Override:
	public override bool IsCanRollBackQuit
	{
		get{ return false; }
	}
    public override bool NeedAutoRemove
	{
		get{ return false; }
	}
	public override bool NeedEnterLastNode
	{
		get{ return false; }
	}
	public override bool isEnable
	{
		get {return !_m_bIsDone;}
	}
	public override void EnterNode()
	{
        WCGPMesMgr.instance.showMes(_m_MesObj);
	}	
		
	protected void _leftclickDelegate()
	{
		// 防止操作队列未关闭
		WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(this);
		
		_m_bIsDone = true;
		// Deferred to the next frame; a null left action is skipped.
		GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(()=>{
			if(_m_dClickLeftBtnDelegate != null){
				_m_dClickLeftBtnDelegate();
			}
		}));
	}
	
	protected void _rightclickDelegate()
	{
		// 防止操作队列未关闭
		WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(this);
				
		_m_bIsDone = true;
		// The right action is deferred the same way.
		GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(()=>{
			if(_m_dClickRightBtnDelegate != null){
				_m_dClickRightBtnDelegate();
			}
		}));
	}
	public override void onCannotEscBack()
	{
		// 防止操作队列未关闭
		WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(this);
		
		// Marked done before closing, so isEnable turns false even when no button was clicked.
		_m_bIsDone = true;
		_m_MesObj.closeMes(_m_dCancelDelegate);
	}
	public override void QuitNode()
	{
		
	}	
	
	public override void onRollBackQuit()
	{
	}
	public override void onCloseQuit()
	{
		
	}

	public override WCGUIQueueBaseNode makeParentNode()
	{
		// 弹框允许出现在任何界面之前
		return null;
	}
}
