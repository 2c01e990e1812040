/*
 * Holds one shared instance carrying a map item layer mask; the protected constructor and lazily
 * refilled static field keep callers on that instance.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GarvaFen
{
	public class ALGlobalControl
	{
        //////////////////////////////////////////////////////////////////////////
        public int mapItemLayerMask;

        //////////////////////////////////////////////////////////////////////////
        protected ALGlobalControl() { }

        private static ALGlobalControl g_instance = new ALGlobalControl();
        public static ALGlobalControl instance { get { if (null == g_instance) { g_instance = new ALGlobalControl(); } return g_instance; } }

	}
}
