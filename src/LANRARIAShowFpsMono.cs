/*
 * A debug overlay that sorts each frame's instant FPS into a histogram. It also draws test
 * buttons: reset the histogram, skip the tutorial, GM level and gem commands, instant win, an SDK
 * order-id request, help-desk SDK screens, and voice audio download and cache clearing. The text
 * label shows the average fps from WCGFpsAndPingMgr and the bucket counts, and it is drawn only
 * after at least one frame has been counted.
 */
using System.Text;
using UnityEngine;

public class LANRARIAShowFpsMono : MonoBehaviour {
    /// <summary>
    /// Seven buckets of 10 fps each, with index 6 holding 60 fps and above.
    /// </summary>
    private int[]											_m_arrFpsArr = new int[7];
    private int												_m_iTotalCount = 0;

    private StringBuilder									_m_sbStrBuilder = new StringBuilder();

	private string											_m_sDownloadAudioUrl = string.Empty;
	private ulong											_m_ulMessageId = 0;

    public LANRARIAShowFpsMono() { }

    private void Update() {
        int fTemp = (int)(1.0f / Time.unscaledDeltaTime);
        // FPS is truncated to an int and capped at 60 before bucketing; 45 fps lands in bucket 4,
        // and 75 fps lands in bucket 6.
        _m_arrFpsArr[(fTemp > 60 ? 60 : fTemp) / 10]++;
        _m_iTotalCount++;
    }

    private void OnGUI() {
        // Resets the bucket counts and the total, which hides the label until the next frame is
        // counted.
        if (GUI.Button(new Rect(200, 10, 100, 50), "清除Ping")) {
            for (int i = 0; i < _m_arrFpsArr.Length; i++) {
                _m_arrFpsArr[i] = 0;
            }
            _m_iTotalCount = 0;
        }

		// 跳过新手引导
		if (GUI.Button(new Rect(200, 60, 100, 100), "跳过新手引导")) {
			WinMsg.SendMsg(WinMsgType.COMPLETE_ALL_TUTORIAL);
		}

		if (GUI.Button(new Rect(200, 170, 100, 100), "level 15")) {
			WCGSingleton<LANRARIACheatMgr>.instance.reqGmCommand("player level 15");
			WCGSingleton<LANRARIACheatMgr>.instance.reqGmCommand("player addgem 1000000");
		}

		if (GUI.Button(new Rect(200, 280, 100, 100), "立即获胜")) {
			WCGSingleton<LANRARIACheatMgr>.instance.reqGmCommand("player battle 0");
		}

		if (GUI.Button(new Rect(200, 390, 100, 100), "获取游戏订单号")) {
			WCGSingleton<WCGSDKMainId003ProtocolMgr>.instance.reqGameOrderId(WCGSingleton<WCGSDKDataMgr>.instance.sdkPayPlatformList[0], "10", "0.99", "100", "100001", "100钻石", "sdk1001", "66666666",
			(bool _isSuc, string _gameOrderId, string _sdkValue, string _gameExtinfo) => {
					Debug.Log(" isSuc="+_isSuc+" _gameOrderId="+_gameOrderId+" _sdkValue="+_sdkValue+" _gameExitinfo="+_gameExtinfo);
				});
		}

		if (GUI.Button(new Rect(200, 500, 100, 100), "初始化AIHelpSDK")) {
 			WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.reqInitAIHelpSDK(null);
		}

		if (GUI.Button(new Rect(200, 610, 100, 100), "AIHelp-客服")) {
 			WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.reqShowElva("testName", "1", "1", "1", null);
		}

		if (GUI.Button(new Rect(350, 10, 100, 100), "AIHelp-运营模块")) {
 			WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.reqShowElvaOP("testName", "1", "1", "1", null);
		}

		if (GUI.Button(new Rect(350, 110, 100, 100), "AIHelp-FAQs")) {
 			WCGSingleton<WCGSDKMainId010ProtocolMgr>.instance.reqShowFAQs(null);
		}

		if (GUI.Button(new Rect(350, 220, 100, 100), "下载录音")) {
			WCGSingleton<WCGYouMeIMMgr>.instance.downloadAudio(_m_sDownloadAudioUrl, _m_ulMessageId, (bool _isSuc, string savePath) => {
				if (_isSuc) {
					// The downloaded file plays only when the download reports success.
					WCGSingleton<WCGYouMeIMMgr>.instance.playAudio(savePath, null);
				}
			});
		}

		if (GUI.Button(new Rect(350, 330, 100, 100), "清除语音缓存")) {
			WCGSingleton<WCGYouMeIMMgr>.instance.clearAudioCache();
		}

        if (_m_iTotalCount <= 0) {
            return;
        }

        // The builder is reused and emptied on each GUI pass instead of being reallocated.
        _m_sbStrBuilder.Remove(0, _m_sbStrBuilder.Length);
        _m_sbStrBuilder.Append("avg fps: ").Append(WCGFpsAndPingMgr.instance.fpsValue.ToString("f2"));
        // Buckets are listed from the highest down, and the top bucket gets its own "60" label.
        for (int i = _m_arrFpsArr.Length - 1; i >= 0; i--) {
            if (i == 6) {
                _m_sbStrBuilder.Append("\n\n60 - ").Append(_m_arrFpsArr[i]);
            }
            else {
                _m_sbStrBuilder.Append("\n\n").Append(i * 10).Append(" ~ ").Append(i * 10 + 5).Append(" - ").Append(_m_arrFpsArr[i]);
            }
        }

		// The label grows 35 pixels per bucket so that all rows fit.
		GUI.Label(new Rect(10, 10, 150, 30 + _m_arrFpsArr.Length * 35), _m_sbStrBuilder.ToString());
    }
}
