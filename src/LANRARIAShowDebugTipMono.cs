/*
 * Draws a red "Debug" label near the bottom-right corner of the screen on every GUI pass; Update
 * does nothing.
 */
using UnityEngine;

public class LANRARIAShowDebugTipMono : MonoBehaviour {
	public LANRARIAShowDebugTipMono() { }
    void Update () {
		
	}

    void OnGUI() {
        GUIStyle lab = new GUIStyle();

        lab.normal.textColor = new Color(1.0f, 0.0f, 0.0f);
        lab.fontSize = 40;

        GUI.Label(new Rect(Screen.width - 120, Screen.height - 60, 240, 60), "Debug", lab);
    }
}
