/*
 * Provides one shared resource core for the "wcg_area" local folder, and stores the server's
 * resource version string for it.
 */
using UnityEngine;

/// <summary>
/// 小地图资源核心
/// </summary>
public class WCGAreaResCore : GarvaFen.ALResourceCore {
    protected static WCGAreaResCore _g_instance = new WCGAreaResCore("wcg_area");
	/// <summary>
	/// The version is static, so setServerResVersion on any instance changes what serverResVersion
	/// returns everywhere; it stays empty until first set.
	/// </summary>
	private static string _m_sServerResVersion = string.Empty;

    public WCGAreaResCore(string _localFolerPath)
        : base(_localFolerPath) {

    }

    public static WCGAreaResCore instance {
        get {
            if (null == _g_instance) {
                _g_instance = new WCGAreaResCore("wcg_area");
            }
            return _g_instance;
        }
    }

	public string serverResVersion {
		get{ return _m_sServerResVersion; }
	}
	public void setServerResVersion (string _version) {
		_m_sServerResVersion = _version;
	}
}
