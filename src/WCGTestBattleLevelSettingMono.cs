/*
 * Draws an immediate-mode panel with a text field and a button; the button parses the typed text
 * and writes it into the arms window's level for test actors.
 */
using UnityEngine;

using GarvaFen;

public class WCGTestBattleLevelSettingMono : MonoBehaviour {
	/// <summary>
	/// Holds the field's text across OnGUI calls, since GUI.TextField returns the edited string
	/// each frame.
	/// </summary>
	private string _m_sTestBattleLvl = string.Empty;//测试卡牌等级。
	
	public WCGTestBattleLevelSettingMono(){
	}
	
	private void OnGUI(){
		GUI.Label( new Rect(100, 100, 100, 40), "测试卡牌等级：" );
		_m_sTestBattleLvl = GUI.TextField( new Rect( 250, 100, 200, 40 ), _m_sTestBattleLvl );

		if( GUI.Button( new Rect(200, 300, 200, 50) , "设置" ) ){


			// TryParse writes straight into the public level field; on failure it sets that field
			// to 0 before the message is shown.
			if( !int.TryParse( _m_sTestBattleLvl, out WCGGGUIWndTestBattleArms.instance.g_TestBattleActorLevel ) ){
				WCGPMesMgr.instance.showOneBtnMes( "数字格式错了，哥哥！ " + _m_sTestBattleLvl , "自切JJ", null );
			}
			else{
				Debug.LogError("已经设置测试卡牌等级为：" + WCGGGUIWndTestBattleArms.instance.g_TestBattleActorLevel );
			}
		}
	}
}
