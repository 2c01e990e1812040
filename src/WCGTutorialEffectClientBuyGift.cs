/*
 * Reads a tutorial effect holding one gift id, parsed from the whole text as a long.
 */
using System;

/// <summary>
/// 购买了 gift
/// </summary>
public class WCGTutorialEffectClientBuyGift : _AWCGTutorialEffectInfo
{
    private long _m_lGiftID;


    protected WCGTutorialEffectClientBuyGift()
    {
       
    }

    public long GiftID { get { return _m_lGiftID; } }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.C_BUY_GIFT; } }

    public static WCGTutorialEffectClientBuyGift readVariable(string _str)
    {
        try
        {
            WCGTutorialEffectClientBuyGift __variable = new WCGTutorialEffectClientBuyGift();
            // Any parse failure, including empty or out-of-range text, is caught and logged, and
            // null is returned instead of an object.
            __variable._m_lGiftID = long.Parse(_str);
            return  __variable;
        }
        catch (Exception)
        {
            UnityEngine.Debug.LogError("效果配置错误 - WCGTutorialEffectClientBuyGift example: enum:GiftID， Error Str: " + _str);
            return null;
        }
    } 

}
