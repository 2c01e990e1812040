/*
 * Picks a loading tip at random, weighted by each tip's weight, from the reference list in
 * WCGRefCoreMgr. init must run first so that totalWeight holds the sum of all non-null entries'
 * weights.
 */
using UnityEngine;

public class WCGLoadingTipMgr : WCGSingleton<WCGLoadingTipMgr>
{
		int totalWeight;

		public WCGLoadingTipMgr()
		{
				
		}

		public void init()
		{
				WCGLoadingTipRefObj _ref = null;
				for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.loadingTipRefList.Count; i++) {
						_ref = WCGSingleton<WCGRefCoreMgr>.instance.loadingTipRefList [i];
						if (_ref == null) {
								continue;
						}
						totalWeight += _ref.weight;
				}

		}

		public WCGLoadingTipRefObj getRandomLoadingTip()
		{
				if (WCGSingleton<WCGRefCoreMgr>.instance.loadingTipRefList.Count == 0) {
						return null;
				}
				if (totalWeight == 0) {
						return WCGSingleton<WCGRefCoreMgr>.instance.loadingTipRefList [0];
				}
				// The roll is 1 to totalWeight. With weights 3, 5 and 2, a roll of 7 passes the
				// first entry (7 - 3 = 4) and stops at the second, since 4 <= 5.
				int weight = UnityEngine.Random.Range(0, totalWeight) + 1;

				for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.loadingTipRefList.Count; i++) {
						if (WCGSingleton<WCGRefCoreMgr>.instance.loadingTipRefList [i] == null) {
								continue;
						}
						int _gweight = WCGSingleton<WCGRefCoreMgr>.instance.loadingTipRefList [i].weight;
						if (weight <= _gweight) {
								return WCGSingleton<WCGRefCoreMgr>.instance.loadingTipRefList [i];
						}
						else {
								weight -= _gweight;
						}
				}
				// Reached when the roll outruns the summed weights; the first tip is returned
				// then.
				return WCGSingleton<WCGRefCoreMgr>.instance.loadingTipRefList [0];
		}


}
