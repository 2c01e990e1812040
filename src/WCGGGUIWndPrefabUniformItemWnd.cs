/*
 * A variant of the common item slot whose discard hides the window, discards all delayed textures,
 * and runs the inherited _onDiscard to drop the inner item window. It then clears the mono window
 * and rect transform references.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// UI部分的prefab物品展示窗口
/// </summary>
public class WCGGGUIWndPrefabUniformItemWnd : WCGGGUIWndNewCommonItem
{
    public WCGGGUIWndPrefabUniformItemWnd(WCGGGUIMonoNewCommonItem _wnd) : base(_wnd)
	{
        
	}
    //废弃
    public override void discard()
    {
        hideWnd();

        // 废弃所有的延迟纹理值
        discardAllDelayTexture();

        _onDiscard();

        _m_monoWnd = null;
        _m_rtRectTransform = null;
    }
}
