/*
 * Holds a list of price entries.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIMonoBagPriceList : _AALBasicUIWndMono
{
    public List<WCGGGUIMonoBagPriceItem> priceItemMonoList;
}
