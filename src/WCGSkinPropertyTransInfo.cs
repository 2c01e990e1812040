/*
 * Serializable key and number pair, stored in a skin's propertyTransInfoList.
 */
using System;

[Serializable]
public class WCGSkinPropertyTransInfo
{
    public string key;
    public int num;
}
