// Stand-in for the billing part of the game's Android SDK bridge (main id 3): a plain billing
// service that takes no payment. It has no pay window or prices of its own, gives each purchase an
// order id first and keeps the orders; a purchase is never paid (its request fails) unless a test
// sets paysOrders. Checking for unfinished purchases finds none.
using System;
using System.Collections.Generic;

namespace PlatformSDK
{
    public static class SDKBilling
    {
        // Whether the service pays a purchase; only a test sets it.
        public static bool paysOrders = false;

        // The orders given out, by id: whether paid.
        private static readonly Dictionary<string, bool> _g_dicOrders = new Dictionary<string, bool>();

        internal static bool deal(SDKRequest _req)
        {
            switch (_req.subId)
            {
                case 1:
                    _req.answer(new { isUsePlatformPayWnd = 0 });
                    return true;
                case 2:
                    string orderId = _req.str("gameOrderId");
                    if (!paysOrders || string.IsNullOrEmpty(orderId) || !_g_dicOrders.ContainsKey(orderId))
                    {
                        _req.fail(null);
                        return true;
                    }
                    _g_dicOrders[orderId] = true;
                    _req.answer(null);
                    return true;
                case 3:
                    string newId = Guid.NewGuid().ToString("N");
                    _g_dicOrders[newId] = false;
                    _req.answer(new { orderId = newId, sdkValue = string.Empty });
                    return true;
                case 4:
                    _req.answer(new { isHaveSDKShowPrice = 0 });
                    return true;
                case 6:
                    _req.answer(null);
                    return true;
                case 7:
                    _req.answer(new { IsGetGameOrderId = 1 });
                    return true;
            }
            return false;
        }
    }
}
