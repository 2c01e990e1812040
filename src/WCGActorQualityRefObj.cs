/*
 * Holds one configuration record per quality level, keyed by the quality enum cast to int. It also
 * provides a static helper that turns a hex color string into a Unity Color.
 */
using System;
using UnityEngine;

[Serializable]
public class WCGActorQualityRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId
    {
        get { return (int)quality; }
    }

    public EWCGQuality quality;
    public int sell_chip_coin;
    public int buy_chip_factor;
    public WCGGSpriteIndex icon;
    public WCGGSpriteIndex icon_hero;
    public Color color;
    public int equitable_arena_lv;

    // 公会捐献
    public long guild_donate_reward_id;
    public WCGTutorialConditionGroupObj guild_donate_show;
    public WCGTutorialConditionGroupObj guild_donate_condition;
    public int quality_donate_point;

    public WCGCommonAssetPathInfo box_asset_path_info;

    public int quality_lv_add;     // 品质对等级的加成

    // 转换从字符串到颜色
    // 传入的参数为hex:#CC0000FF
    public static Color stringToColor(string hex)
    {
        // 确保传入的字符串不为空
        if (string.IsNullOrEmpty(hex))
        {
            // Null or empty input returns opaque white instead of throwing.
            return Color.white;
        }

        // TrimStart removes every leading '#', so '#CC0000FF' and 'CC0000FF' parse the same way.
        // Fewer than six remaining characters make Substring throw, and non-hex digits make
        // byte.Parse throw.
        hex = hex.TrimStart('#');

        // 将十六进制颜色代码转换为RGBA值
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        // Alpha is read only when eight or more characters remain. A six-digit 'CC0000' gets alpha
        // 255, giving Color(0.8, 0, 0, 1).
        byte a = hex.Length >= 8 ? byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber) : (byte)255;

        // 转换为浮点数并创建Color对象
        float red = r / 255.0f;
        float green = g / 255.0f;
        float blue = b / 255.0f;
        float alpha = a / 255.0f;

        return new Color(red, green, blue, alpha);
    }
}
