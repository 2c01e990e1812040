/*
 * Runs the email-binding window. Each time it is shown, it compares Unity's real time since
 * startup with a cooldown stored in the game settings. From that it sets the binding-enabled flag,
 * switches the "unable" objects and fills the reward grid from the configured reward id. While the
 * cooldown is still running, a polling task calls _check until the time has passed, then flips the
 * flag and stops itself. Confirm checks the address, pushes the cooldown 10 seconds ahead, sends
 * the bind request, leaves the scene and shows a tip.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
 
 
 
public class WCGGGUIWndEmailBinding : _AWCGGGUIBasicWnd<WCGGGUIMonoEmailBinding>
{
	private static WCGGGUIWndEmailBinding _g_instance= new WCGGGUIWndEmailBinding();
	private WCGFrameCommonTask _m_ctCommonTask;
	private WCGGGUIWndCommonItemGrid _m_wPVELevelRewardGrid;
	private bool _m_bBindingEnable;

	public WCGGGUIWndEmailBinding() : base(EALUIWndLayer.ADDITION)
	{
	}
	public static WCGGGUIWndEmailBinding instance
	{
		get
		{
			if (_g_instance == null)
			{
				_g_instance = new WCGGGUIWndEmailBinding ();
			}
			return _g_instance;
		}
	}
	protected override string _monoAssetPath
	{
		get
		{
			return WCGGGUIMonoEmailBinding.assetPath;
		}
	}
	protected override string _monoObjName
	{
		get
		{
			return WCGGGUIMonoEmailBinding.objName;
		}
	}

	protected override ALResourceCore _resourceCore
	{
		get
		{
			return WCGGameResCore.instance;
		}
	}
	protected override void _onShowWnd()
	{
		init ();
	}
	protected override void _onHideWnd()
	{
		if (_m_ctCommonTask != null)
		{
			_m_ctCommonTask.setDisable ();

		}
		// The reference is dropped after the task is disabled, so the next show starts with no
		// leftover task.
		_m_ctCommonTask = null;
	}
	protected override void _onReset()
	{
		if (_m_wPVELevelRewardGrid != null)
		{
			_m_wPVELevelRewardGrid.resetWnd ();
		}
	}
	protected override void _onDiscard()
	{
		if (_m_wPVELevelRewardGrid != null)
		{
			_m_wPVELevelRewardGrid.discard ();
		}
		_m_wPVELevelRewardGrid = null;
	}
	protected override void _onWndInitDone()
	{
		if (wnd == null)
		{
			return;
		}
		ALUGUICommon.combineBtnClick (wnd.comfirmBtn, _onComfirmBtnClick);
		ALUGUICommon.combineBtnClick (wnd.quiteBtn, _onClickQuitBtn);

		if (wnd.pveLevelRewardGridMono!=null)
		{
			_m_wPVELevelRewardGrid = new WCGGGUIWndCommonItemGrid (wnd.pveLevelRewardGridMono);
		}
	}
	public void init()
	{
		// Binding is allowed only once real time has passed the stored cooldown. For example, a
		// cooldown of 133 and a real time of 120.5 give false.
		_m_bBindingEnable = Time.realtimeSinceStartup > WCGGameSetting.instance.EmailBindingCDTime;
		_chgBindingEnableShow (_m_bBindingEnable);

		List<ItemShowData> _reward = new List<ItemShowData>();
		ItemShowData.findItemList (WCGSingleton<WCGRefCoreMgr>.instance.general.binding_email_rewardId, _reward);
		if (_m_wPVELevelRewardGrid !=null&&_reward!=null)
		{
			_m_wPVELevelRewardGrid.setItemList (true,null,_reward.ToArray());
		}
		// Any earlier task is disabled before a new one starts. Two polls running at once would
		// each flip the flag, leaving it back at false.
		if (!_m_bBindingEnable)
		{
			if (_m_ctCommonTask != null)
			{
				_m_ctCommonTask.setDisable ();

			}
			_m_ctCommonTask = WCGFrameCommonTask.startTask (_check);
		}
	}
	private void _onComfirmBtnClick(GameObject _go)
	{
		if (wnd == null || wnd.inputField == null)
		{
			return;
		}
        if (!WCGSingleton<WCGCharacterDetermineMgr>.instance.checkEmailAdress(wnd.inputField.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*email_adress_error"));
            return;
        }
		// The cooldown is the current real time cut to whole seconds, plus 10. For example, 123.7
		// gives 133, so init treats binding as disabled until real time passes 133.
		WCGGameSetting.instance.EmailBindingCDTime = ((long)Time.realtimeSinceStartup) + 10L;
		WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.reqADBindEmail (wnd.inputField.text);
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEmailBinding>.instance.quitScene ();
		WCGGGUIWndCenterTips.instance.showTextInfo (WCGLanguageSqlite.instance.GetLanguage ("#*email_binding_centertip"));
	}
	private void _onClickQuitBtn(GameObject _go)
	{
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneEmailBinding>.instance.quitScene ();
	}
	private void _chgBindingEnableShow(bool _show)
	{
		if (wnd != null && wnd.unableShow!=null)
		{
			for (int i = 0; i < wnd.unableShow.Count; i++)
			{
				// Objects in unableShow are visible only while binding is disabled.
				ALUGUICommon.setGameObjEnable (wnd.unableShow[i], !_show);
			}
		}
	}
	private void _check()
	{
		if (Time.realtimeSinceStartup < WCGGameSetting.instance.EmailBindingCDTime)
		{
			return;
		}
		// The flag is flipped rather than set to true. The task is started only when the flag is
		// false, so the first pass after the cooldown turns binding on.
		_m_bBindingEnable = !_m_bBindingEnable;
		_chgBindingEnableShow (_m_bBindingEnable);
		if (_m_ctCommonTask != null)
		{
			_m_ctCommonTask.setDisable ();

		}
	}
}
