using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A destruction tip of the battle: the heads of the killer and of the destroyed one, the score
/// logo, the animators of the base, tower and normal building tips, and how long (seconds) a tip
/// stays before it goes back to the pool (the tower tip with its score, the others).
/// </summary>
public class WCGGGUIMonoBattleAnimTip : _AALBasicUIWndMono
{
    public RawImage killerHeadPic;
    public RawImage beKillerHeadPic;
    public GameObject scoreLogoImage;
    public Animator baseDestroyAnim;
    public Animator towerDestroyAnim;
    public Animator normalBuildDestroyAnim;
    public float scoreAnimDisableTime;
    public float baseAnimDisableTime;
}
