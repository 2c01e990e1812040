// Stand-in for the Unity engine (UnityEngine.dll): a UI button (the game's taps go through
// ALUGUIEventTriggerListener).
namespace UnityEngine.UI
{
    public class Button : Selectable
    {
    }
}
