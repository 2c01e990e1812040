/*
 * Battle voice bar window that wraps a common voice component and loads from the battle bundle.
 */
using GarvaFen;

public class WCGGGUIMonoBattleVoiceBar : _AALBasicUIWndMono {

    public WCGGGUIMonoCommonVoice voice;

    public static string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }
    public static string objName {
        get {
            return "win_battle_voice_bar";
        }
    }
}
