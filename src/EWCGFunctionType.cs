using UnityEngine;

/// <summary>
/// Function entries. QUALIFYING is 0 and the rest count up by position to CARD_ATLAS = 7, so
/// inserting a member renumbers every later entry.
/// </summary>
public enum EWCGFunctionType
{
    QUALIFYING = 0,     //天梯
    QUALIFYING_1V1,     //天梯1V1
    QUALIFYING_2V2,     //天梯2V2
    CUSSTOM_BATTLE,     //自建战
    PVE_BATTLE,         //PVE战
    FRIEND,             //好友
    SHOP,               //商店
    CARD_ATLAS,         //卡牌图鉴
}
