/*
生命周期：Unity执行(10 WCGGUIAddQueueGoodsForHornConfirmBuy)
编码规则：UTF-8
File:		WCGGUIAddQueueGoodsForHornConfirmBuy.cs
Function:	界面队列操作：购买喇叭确认
Time:		2016/1/20
 */
using UnityEngine;

/// <summary>
/// Queue node that opens the buy-box-goods-for-horn addition scene. The constructor keeps a chat
/// message flag and a goods record, EnterNode hands both to that scene's singleton, and QuitNode
/// closes the scene. It registers as a MAIN-stage ADDITION node, allows rollback quit and parents
/// itself under the main queue node.
/// </summary>
public class WCGGUIAddQueueGoodsForHornConfirmBuy : WCGUIQueueBaseNode
{
	// Member:
	private EWCGChatMsgFlag _m_eMsgFlag;
	private LANRARIAShopGoodsInfo _m_sgdGoodsInfo;

	// Interface:
	public WCGGUIAddQueueGoodsForHornConfirmBuy(EWCGChatMsgFlag _msgFlag,LANRARIAShopGoodsInfo _goodsInfo)
		:base(EWCGUIQueueStageType.MAIN,EWCGUIQueueNodeType.ADDITION)
	{
		// Stored as given and read only in EnterNode, so each entry of this node shows the same
		// flag and goods.
		_m_eMsgFlag = _msgFlag;
		_m_sgdGoodsInfo = _goodsInfo;
	}
	
	// Override:
	public override bool IsCanRollBackQuit
	{
		get{ return true; }
	}
    public override bool NeedAutoRemove
	{
		get{ return true; }
	}
	public override bool NeedEnterLastNode
	{
		get{ return false; }
	}
	public override bool isEnable
	{
		get {return true;}
	}
	
	public override void EnterNode()
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuyBoxGoodsForHorn>.instance.EnterScene(_m_eMsgFlag,_m_sgdGoodsInfo);
	}	
	public override void QuitNode()
	{
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuyBoxGoodsForHorn>.instance.quitScene();
	}	
	
	public override void onRollBackQuit()
	{

	}
	public override void onCloseQuit()
	{
		
	}

	public override WCGUIQueueBaseNode makeParentNode()
	{
		return WCGGUIWndQueueMainNode.instance;
	}
}
