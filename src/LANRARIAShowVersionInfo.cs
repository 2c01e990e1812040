/*
 * Draws the client, resource and server version labels at the left edge on every GUI pass. Each
 * pass rebuilds the strings from the main camera's platform and version info and from
 * WCGGameResCore. Awake builds the white 24-point style before any OnGUI draws with it.
 */
using UnityEngine;

/// <summary>
/// 展示工具显示版本信息
/// </summary>
public class LANRARIAShowVersionInfo : MonoBehaviour {
	private GUIStyle	labelStyle;
	private string		clientVersion;
	private string		resVersion;
	private string		serverVersion;
	public LANRARIAShowVersionInfo() {}

	void Awake() {
		labelStyle = new GUIStyle();
		labelStyle.fontSize = 24;
		labelStyle.normal.textColor = Color.white;
	}

	void OnGUI() {
		// Rebuilding on every GUI event keeps the labels current, at the cost of formatting the
		// strings each pass.
		refreshVersionInfo();
		GUI.Label(new Rect(0,300,100,50), clientVersion, labelStyle);
		GUI.Label(new Rect(0,350,100,50), resVersion, labelStyle);
		GUI.Label(new Rect(0,400,100,50), serverVersion, labelStyle);
	}

	public void refreshVersionInfo() {
		// Produces the platform name followed by V and the four version parts joined by dots.
		clientVersion = string.Format("{0} V{1}.{2}.{3}.{4}",
			WCGSingleton<WCGGame>.instance.mainCamera.curPlatName,
			WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo.majorVersion,
			WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo.minorVersion,
			WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo.revisionVersion,
			WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo.buildVersion
			);

		resVersion = string.Format("Res V{0}", WCGGameResCore.instance.remoteVersionNum);
		serverVersion = string.Format("Ser V{0}", WCGGameResCore.instance.serverResVersion);
	}
}
