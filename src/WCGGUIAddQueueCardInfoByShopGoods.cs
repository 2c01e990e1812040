/*
 * PREPARE-stage queue node that swaps a shop view for the card info scene and back again. On enter
 * it hides the guild info scene when the shop type is GUILD and the shop scene otherwise, then
 * opens card info for the stored card. On quit it reverses the swap, reopening guild info on its
 * SHOP tab or the shop for the stored type. Both paths set the second-view state on the card info
 * window's resource items.
 */
using UnityEngine;

public class WCGGUIAddQueueCardInfoByShopGoods : WCGUIQueueBaseNode
{
	public WCGGUIAddQueueCardInfoByShopGoods(WCGCardInfo _cardInfo, EWCGShopType _shopType)
		: base(EWCGUIQueueStageType.PREPARE, EWCGUIQueueNodeType.ADDITION)
	{
		this._m_ciCardInfo = _cardInfo;
		this._m_eShopType = _shopType;
	}

	public override bool IsCanRollBackQuit
	{
		get
		{
			return true;
		}
	}

	public override bool NeedAutoRemove
	{
		get
		{
			return true;
		}
	}

	public override bool NeedEnterLastNode
	{
		get
		{
			return false;
		}
	}

	public override bool isEnable
	{
		get
		{
			return true;
		}
	}

	public override void EnterNode()
	{
		if (this._m_eShopType == EWCGShopType.GUILD)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildInfo>.instance.hideScene(null);
		}
		else
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.hideScene(null);
		}
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.EnterScene(this._m_ciCardInfo);
		// The delegate is registered after EnterScene. It hides the switch-card button and puts
		// the resource items into the shop second view.
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.regInitDelegate(delegate
		{
			WCGGGUIWndCardInfo.instance.hideSwitchCardButton();
			this._setResItemLocation(true);
		});
	}

	public override void QuitNode()
	{
		if (this._m_eShopType == EWCGShopType.GUILD)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGuildInfo>.instance.showScene(EWCGGuildInfoTab.SHOP);
		}
		else
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneShop>.instance.showScene(this._m_eShopType);
		}
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardInfo>.instance.quitScene();
		// This runs after quitScene and sets the resource items' second-view state back to false.
		this._setResItemLocation(false);
	}

	private void _setResItemLocation(bool _inShopSecondView)
	{
		global::System.Collections.Generic.List<WCGGGUIWndCommonPlayerResItem> resItemList = WCGGGUIWndCardInfo.instance.resItemList;
		if (resItemList != null)
		{
			for (int i = 0; i < resItemList.Count; i++)
			{
				// Unity's overloaded == is used here, so both null entries and destroyed
				// components are skipped.
				if (!(resItemList[i] == null))
				{
					resItemList[i].setInShopSecondView(_inShopSecondView);
				}
			}
		}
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

	private WCGCardInfo _m_ciCardInfo;

	private EWCGShopType _m_eShopType;
}
