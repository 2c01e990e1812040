/*
生命周期：Unity执行(10 WCGGUIAddQueueWndMes_OneBtnNode)
编码规则：UTF-8
File:		WCGGUIAddQueueWndMes_OneBtnNode.cs
Function:	界面队列操作：弹出消息框一个按钮
Time:		2016/3/30
 */
using UnityEngine;

/// <summary>
/// Queue node that shows a one-button message box through the message manager. Clicking the button
/// force-closes the node in the queue, marks it done so that isEnable turns false, and runs the
/// caller's action on the next frame. It allows no rollback and has no parent node.
/// </summary>
public class WCGGUIAddQueueWndMes_OneBtnNode : WCGUIQueueBaseNode
{
	// Member:
	private string _m_sMes;
	private string _m_sBtnTxt;
	private System.Action _m_dClickDelegate;
	private LANRARIAMesItem_OneBtn _m_MesObj;
	private bool _m_bIsDone;

	// Interface:
	public WCGGUIAddQueueWndMes_OneBtnNode(string _mes,string _btnTxt,System.Action _clickDelegate)
		:base(EWCGUIQueueStageType.NONE,EWCGUIQueueNodeType.ADDITION)
	{
		_m_sMes = _mes;	
		_m_sBtnTxt = _btnTxt;
		_m_dClickDelegate = _clickDelegate;
		_m_bIsDone = false;
		// Built once here with the private click handler bound, so EnterNode shows this same
		// message item each time.
		_m_MesObj = new LANRARIAMesItem_OneBtn(_m_sMes,_m_sBtnTxt, _onClickDelegate);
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
	
	protected void _onClickDelegate()
	{
		// 防止操作队列未关闭
		WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(this);
		
		_m_bIsDone = true;
		// The caller's action is queued for the next frame, after the queue close call; a null
		// action is skipped.
		GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(()=>{
			if(_m_dClickDelegate != null){
				_m_dClickDelegate();
			}
		}));
	}
	
	public override void QuitNode()
	{
	}	
	
	public override void onCannotEscBack()
	{
		// 防止操作队列未关闭
		WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNode(this);
		
		// The queue close comes before closeMes, in the same order as in the click handler.
		_m_MesObj.closeMes();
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
