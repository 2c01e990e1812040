using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// The game's main MonoBehaviour, on the main camera of the boot scene. Its fields are the build's
/// settings (client version, platform and server addresses, debug switches). Start sets the game
/// going: WCGGame.Init, the platform resources, strings, shared settings and tables, then the login
/// stage; once that stage is inited come the device permissions, the login config, the client
/// version check, the SDK (when used) and the resource update, which ends on the notices and the
/// login screen.
/// </summary>
[RequireComponent(typeof(Camera))]
public class WCGMainCameraMono : _AALMonoMain
{
    public LANRARIAGameSettingInfo wcgGameSetting;
    public LANRARIAClientInfo ClientVersionInfo;
    public LANRARIAPlatLoginInfo platInfo;
    public EWCGClientPlat clientPlat;
    public bool isUseSDK;
    public bool isEnableRechargeFunction;

    /// <summary>
    /// Draws the fog of war meshes (their layer, see WCGFogMeshMono) over the map; on only in battle.
    /// </summary>
    public Camera fogCamera;
    /// <summary>
    /// The ears of the game, on the camera unless a battle moves them down its view ray.
    /// </summary>
    public AudioListener audioListener;

    /// <summary>
    /// Told when the application gains or loses the focus, or goes to or comes back from the
    /// background.
    /// </summary>
    public event Action<bool> onApplicationFocus;
    public event Action<bool> onApplicationPause;

    public string curPlatName { get { return platInfo.platType.ToString(); } }

    public override int curVersionNum { get { return ClientVersionInfo.clientVersion; } }

    public override void onClickVersionLowerErr()
    {
        WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*client_version_lower"),
            WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"));
    }

    public void openFog()
    {
        ALUGUICommon.setGameObjEnable(fogCamera, true);
    }

    public void closeFog()
    {
        ALUGUICommon.setGameObjEnable(fogCamera, false);
    }

    /// <summary>
    /// Moves the listener _distance along the camera's forward, where the view ray meets the map.
    /// </summary>
    public void setAudioListenerPos(float _distance)
    {
        audioListener.transform.localPosition = Vector3.forward * _distance;
    }

    public void resetAudioListenerPos()
    {
        audioListener.transform.localPosition = Vector3.zero;
    }

    protected override void Awake()
    {
        base.Awake();
        // The platform SDK answers through the object of this name (connectSDKToUnity).
        new GameObject("WCGUnitySDKAccess", typeof(WCGUnitySDKAccess));
        WCGCameraController.instance.setControlCamera(GetComponent<Camera>());
    }

    protected void Start()
    {
        WCGSingleton<WCGGame>.instance.Init();
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.LAUNCH, string.Empty, true);

        WCGPlatResCore.instance.init(null);
        WCGAreaResCore.instance.init(null);
        WCGGameResCore.instance.init(null);

        ALStepCounter _counter = new ALStepCounter();
        _counter.chgTotalStepCount(3);
        _counter.regAllDoneDelegate(_onPlatInited);
        WCGPGUILanguageSqlite.instance.initDB(_counter.addDoneStepCount);
        WCGPLoginCommonInfo.instance.init(_counter.addDoneStepCount);
        WCGSingleton<WCGPRefCoreMgr>.instance.InitAllRefCore(_counter.addDoneStepCount);
    }

    protected override void Update()
    {
        base.Update();
        WCGCameraController.instance.frameCheck();
    }

    protected void OnApplicationFocus(bool _hasFocus)
    {
        if (null != onApplicationFocus)
        {
            onApplicationFocus(_hasFocus);
        }
    }

    protected void OnApplicationPause(bool _isPause)
    {
        if (null != onApplicationPause)
        {
            onApplicationPause(_isPause);
        }
        if (null != _AWCGGStageBattle.instance)
        {
            _AWCGGStageBattle.instance.OnApplicationPause(_isPause);
        }
    }

    private void _onPlatInited()
    {
        WCGPStageLogin.instance.enterStage();
        WCGPStageLogin.instance.regInitDelegate(() =>
        {
            WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.reqPermessions(_downloadPHPConfig);
        });
    }

    private void _downloadPHPConfig()
    {
        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.DOWNLOAD_PHPCONFIG_BEGIN, string.Empty, true);
        WCGSingleton<WCGPHPConfigMgr>.instance.reqDownloadPHPUrlForLoginConfig(() =>
        {
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.DOWNLOAD_PHPCONFIG_SUC, string.Empty, true);
            WCGSingleton<LANRARIAClientVersionUpdateMgr>.instance.checkClientVersion(() =>
            {
                if (isUseSDK)
                {
                    _initSDK();
                }
                else
                {
                    WCGSingleton<WCGGame>.instance.initAreaPlatRes();
                }
            });
        });
    }

    /// <summary>
    /// The SDK's device config, then the login and pay platforms of the login config, then its
    /// init and update; the resource update follows.
    /// </summary>
    private void _initSDK()
    {
        WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.reqSDKConfig(() =>
        {
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.READ_DEVICE_INFO_SUC, string.Empty, true);
            WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.READ_SDK_REFDATA_START, string.Empty, true);
            WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.reqLoadSDKRefdata(() =>
            {
                WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.READ_SDK_REFDATA_SUC, string.Empty, true);
                WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.reqInitSDK(() =>
                {
                    WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.INIT_SDK_SUC, string.Empty, true);
                    WCGSingleton<WCGSDKMainId001ProtocolMgr>.instance.reqUpdateSDK(() =>
                    {
                        WCGSingleton<WCGSDKMainId004ProtocolMgr>.instance.processAD(string.Empty, EWCGMivitoPHPEventIndex.UPDATE_SDK_SUC, string.Empty, true);
                        WCGSingleton<WCGGame>.instance.initAreaPlatRes();
                    });
                });
            });
        });
    }
}
