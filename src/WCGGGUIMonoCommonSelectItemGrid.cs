/*
 * Grid window of filter items, plus a special scroll rect reference.
 */
using GarvaFen;


public class WCGGGUIMonoCommonSelectItemGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoCommonSelectItemGridItem>
{
    public ALUGUIMonoCommonScrollRect   specialScrollRect;        // 特殊滚动条（判断是否能滚动）
}
