/*
 * Drag-cancel view holding a cancel button, its rect and an Animator.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
#pragma warning disable 168
#pragma warning disable 219
public class WCGGGUIMonoDragCancelItem : _AALBasicUIWndMono
{
    public GameObject btnCancel;
    public RectTransform cancelRect;
    public Animator anim;
}
