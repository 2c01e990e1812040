// Stand-in for the billing part of the game's Android SDK bridge (main id 3): a plain billing
// service that takes no payment. It has no pay window or prices of its own, gives each purchase an
// order id first and keeps the orders with the goods each purchase asked for; nobody pays here, so
// a purchase is never paid (its request fails). Checking for unfinished purchases finds none.
using System;
using System.Collections.Generic;

namespace PlatformSDK
{
    public static class SDKBilling
    {
        // The orders given out, by id: the platform goods id a purchase asked for (null: none yet).
        private static readonly Dictionary<string, string> _g_dicOrders = new Dictionary<string, string>();

        // The orders given out and the goods each purchase asked for; none is paid.
        public static IReadOnlyDictionary<string, string> orders { get { return _g_dicOrders; } }

        internal static bool deal(SDKRequest _req)
        {
            switch (_req.subId)
            {
                case 1:
                    _req.answer(new { isUsePlatformPayWnd = 0 });
                    return true;
                case 2:
                    string orderId = _req.str("gameOrderId");
                    if (!string.IsNullOrEmpty(orderId) && _g_dicOrders.ContainsKey(orderId))
                    {
                        _g_dicOrders[orderId] = _req.str("sdkProductId");
                    }
                    _req.fail(null);
                    return true;
                case 3:
                    string newId = Guid.NewGuid().ToString("N");
                    _g_dicOrders[newId] = null;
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
