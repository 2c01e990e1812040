/*
 * Where actor talent UI shows; CARD_DETAIL, being zero, is the default.
 */
using UnityEngine;

public enum EWCGGUIActorTalentUIType {
    CARD_DETAIL = 0,
    CARD_TOOLTIP
}
