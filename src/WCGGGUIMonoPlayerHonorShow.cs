/*
 * Honor display that holds the honor time text and a key string.
 */
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoPlayerHonorShow : GarvaFen._AALBasicUIWndMono {
    public Text txtGetHonorTime;
    public string transKey;
}
