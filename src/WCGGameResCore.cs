/*
 * Loads game resource packages from the local folder "wcg_game" through a singleton. It also holds
 * the latest server resource version string and the latest client version number.
 */
using UnityEngine;
using GarvaFen;

//游戏资源包加载核心
public class WCGGameResCore : ALResourceCore
{
	public WCGGameResCore(string _localFolerPath) : base(_localFolerPath)
	{
	}
	private	static WCGGameResCore _g_instance = new WCGGameResCore("wcg_game");
	public static WCGGameResCore instance 
	{
		get {
			if (_g_instance == null) {
				_g_instance = new WCGGameResCore("wcg_game");
			}
			return _g_instance;
		}
	}
	/// <summary>
	/// These are static, so every caller shares them; they stay empty and zero until the setters
	/// run.
	/// </summary>
	static string _m_sServerResVersion = string.Empty;//最新的Game资源版本号
	static long _m_lNewClientVersion = 0;//最新的客户端游戏资源版本号
	public	string serverResVersion {
		get {
			return _m_sServerResVersion;
		}
	}
	public long NewClientVersion {
		get {
			return _m_lNewClientVersion;
		}
	}
	public void setServerResVersion(string _version)
	{
		_m_sServerResVersion = _version;
	}
	public void setNewClientVersion(long _version)
	{
		_m_lNewClientVersion = _version;
	}
}
