/*
 * Holds serializable client version numbers; clientVersion packs them as major*1000000 +
 * minor*10000 + revision*100 + build, so 1.2.3 build 4 gives 1020304.
 */
using System;
using UnityEngine;

[Serializable]
public class LANRARIAClientInfo
{
    public int majorVersion;
    public int minorVersion;
    public int revisionVersion;

    //实际build操作完成后，会更改的数据，配置后将自动加上
	public int _buildVersion;

    public int clientVersion
    {
        get
        {
            return majorVersion * 1000000 + minorVersion * 10000 + revisionVersion * 100 + _buildVersion;
        }
    }

    public int buildVersion
    {
        get
        {
            // Adds the platform's build offset from its login info.
            return _buildVersion + WCGGame.instance.mainCamera.platInfo.platAddBuildVersion;
        }
    }
}
