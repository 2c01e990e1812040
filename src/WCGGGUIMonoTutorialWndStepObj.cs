using System;
using UnityEngine;

/// <summary>
/// One step of a tutorial window (WCGGGUIMonoTutorialWnd.stepList). The texts hold tutorial effects
/// in the effect list form WCGTutorialEffectSerializeInfo.readEffectList reads, and a UI part in
/// the "TYPE:value" form _AWCGTutorialNoticeRectDealer.readRectDealer reads.
/// </summary>
[Serializable]
public class WCGGGUIMonoTutorialWndStepObj
{
    /// <summary>
    /// The step's own view, shown while the step is current.
    /// </summary>
    public GameObject stepGo;
    /// <summary>
    /// Effects dealt when the step begins.
    /// </summary>
    public string stepDealFunc;
    /// <summary>
    /// The tutorial trigger (WinMsgType.CONTROL_TUROTIAL_SETP) that ends the step; NONE waits for
    /// none.
    /// </summary>
    public EWCGTutorialTriggerType triggerType;
    /// <summary>
    /// A tap on it ends the step.
    /// </summary>
    public GameObject nextBtn;
    /// <summary>
    /// The UI part the movement mask leaves open during the step; empty for no mask.
    /// </summary>
    public string noticeRectStr;
    /// <summary>
    /// The drag the step shows; none when it has no drag object.
    /// </summary>
    public WCGGGUIMonoTutorialDragObj dragObj;
}
