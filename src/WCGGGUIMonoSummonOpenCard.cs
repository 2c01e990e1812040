/*
 * Sub-prefab for one summon card: a turn button, an animator and the turn duration, an icon, a
 * quality image, a count and a first-unlock marker.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoSummonOpenCard : ALBasicSubPrefabMono
{
    public GameObject btnTurn;
    public Animator anim;
    public float duration_anim_turn;
    public RawImage imgIcon;
    public Image imgQuality;
    public Text txtNum;
    public GameObject goFirstUnlock;
}
