/// <summary>
/// Shows client, server, asset and area version text in the version window. Entering loads the
/// window, and both initialization and showScene on an already entered scene run _initShow.
/// _initShow shows the window and writes the client line as the platform name plus V
/// major.minor.revision.build, e.g. V1.2.3.4. If the server resource version is empty, the server
/// and asset lines are set to empty strings and the area line is left unchanged; otherwise the
/// server text becomes Server V plus that value, and the asset and area numbers get a Res V prefix.
/// A null client info gives an empty client line, and hideScene only hides the window.
/// </summary>
public class WCGPUIAddSceneVersion : _ATWCGBasicAdditionUIScene<WCGPUIAddSceneVersion>
{
    public WCGPUIAddSceneVersion() { }

    protected override void _onEnterScene()
    {
        WCGPGUIWndVersion.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGPGUIWndVersion.instance.discard();
    }

    protected override void _onSceneInited()
    {
        _initShow();
    }

    public void setClientVersion(LANRARIAClientInfo _clientVersionInfo)
    {
        string res = string.Empty;
        if (_clientVersionInfo != null)
        {
            res = string.Format("{0} V{1}.{2}.{3}.{4}", WCGGame.instance.mainCamera.curPlatName, _clientVersionInfo.majorVersion, _clientVersionInfo.minorVersion, _clientVersionInfo.revisionVersion, _clientVersionInfo.buildVersion);
        }
        WCGPGUIWndVersion.instance.setClientVersion(res);
    }

    public void setServerVersion(string _serverVersion)
    {
        string res = string.IsNullOrEmpty(_serverVersion)? "Server V0" : "Server V" + _serverVersion;
        WCGPGUIWndVersion.instance.setServerVersion(res);
    }

    public void setAssetsVersion(long _assetsVersion)
    {
        string res = string.Format("Res V" + _assetsVersion);
        WCGPGUIWndVersion.instance.setAssetsVersion(res);
    }

    public void setAreaPlatVersion(long _assetsVersion)
    {
        string res = string.Format("Res V" + _assetsVersion);
        WCGPGUIWndVersion.instance.setAreaPlatVersion(res);
    }

    public void hideScene()
    {
        WCGPGUIWndVersion.instance.hideWnd();
    }

    public void showScene()
    {
        if (!isEntered)
        {
            enterScene();
        }
        else
        {
            _initShow();
        }
    }

    private void _initShow()
    {
        WCGPGUIWndVersion.instance.showWnd();
        setClientVersion(WCGGame.instance.mainCamera.ClientVersionInfo);

        if (string.IsNullOrEmpty(WCGGameResCore.instance.serverResVersion))
        {
            WCGPGUIWndVersion.instance.setServerVersion(string.Empty);
            WCGPGUIWndVersion.instance.setAssetsVersion(string.Empty);
        }
        else
        {
            setServerVersion(WCGGameResCore.instance.serverResVersion);
            setAssetsVersion(WCGGameResCore.instance.remoteVersionNum);
            setAreaPlatVersion(WCGAreaResCore.instance.remoteVersionNum);
        }
    }
}
