/*
 * Groups three battle resource item slots (human, gold and rough) into one view with no logic of
 * its own.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoAudienceOpponentResItem: _AALBasicUIWndMono {
    public WCGGGUIMonoCommonBattleResItem monoHumanRes;
    public WCGGGUIMonoCommonBattleResItem monoGoldRes;
    public WCGGGUIMonoCommonBattleResItem monoRoughRes;
}//WCGGGUIMonoAudienceOpponentResItem
