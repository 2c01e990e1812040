/*
生命周期：Unity执行(10 WCGGUIAddQueueSummonShopConfirmBuy)
编码规则：UTF-8
File:		WCGGUIAddQueueSummonShopConfirmBuy.cs
Function:	界面队列操作：购买抽奖确认
Time:		2016/1/20
 */
using UnityEngine;

/// <summary>
/// Queue node that confirms a box goods purchase. The goods record given to the constructor goes to
/// the buy-box-goods addition scene on EnterNode, and that scene is quit on QuitNode. Apart from
/// its scene and the missing message flag, it matches the horn buy node.
/// </summary>
public class WCGGUIAddQueueSummonShopConfirmBuy : WCGUIQueueBaseNode
{
	// Member:
	private LANRARIAShopGoodsInfo _m_sgdGoodsInfo;

	// Interface:
	public WCGGUIAddQueueSummonShopConfirmBuy(LANRARIAShopGoodsInfo _goodsInfo)
		:base(EWCGUIQueueStageType.MAIN,EWCGUIQueueNodeType.ADDITION)
	{
		// Read only in EnterNode, so every entry of this node shows this goods record.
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
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuyBoxGoods>.instance.EnterScene(_m_sgdGoodsInfo);
	}	
	public override void QuitNode()
	{
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuyBoxGoods>.instance.quitScene();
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
