/*
 * Chat connection client kept as one static instance. login logs out any previous instance,
 * creates a new one and logs it in. The static helpers forward to the current instance and do
 * nothing when there is none. Incoming messages reach WCGChatProtocolDispather only after LoginSuc
 * sets isEnable. Every connect, init or login failure and every disconnect schedules
 * LANRARIAChatInfo.reqConnect after 10. LoginSuc schedules one heartbeat, and
 * WCGChatSubDealer_001_001_Heart schedules each next one when a reply arrives.
 */
using PelneVia;

using Common;

using GC2GS;
using GC2GS.p001_BasicOp;
using GC2GS.p002_MsgOp;

using GarvaFen;


public class WCGChatClientListener : _AALBasicClient {

  private static WCGChatClientListener _g_instance;
  private static EClientChatLoginType _g_eLoginType;

  public static WCGChatClientListener instance { get { return _g_instance; } }

  public static void login(string _connectIp, int _port, long _uid, string _token) {

    if (_g_instance != null) {
      // The old instance is logged out before it is replaced, so only one connection stays active.
      _g_instance.logout();
      _g_instance = null;
    }

    _g_eLoginType = EClientChatLoginType.NORMAL;
    _g_instance = new WCGChatClientListener(_connectIp, _port, _g_eLoginType, _uid, _token);
    _g_instance.login(102400);
  }

  public static void setQuit() {
    if (_g_instance == null) {
      return;
    }

    _g_instance.quit();
  }

  public static void sendMsg(_IALProtocolStructure _protocol) {
    if (_g_instance == null) {
      return;
    }

    _g_instance.sendMes(_protocol);
  }

  public static void sendHeart() {
    if (_g_instance == null) {
      return;
    }

    _g_instance.heart();
  }

  // 用户账号相关
  private long _m_lMccUid;
  public long mccUid { get { return _m_lMccUid; } }

  private bool _m_bIsEnable;
  public bool isEnable { get { return _m_bIsEnable; } }

  /** 构造函数 **/
  public WCGChatClientListener(string _connectIp, int _port, EClientChatLoginType _clientType, 
    long _uid, string _token) 
    : base(_connectIp, _port, (int)_clientType, _uid.ToString(), _token, string.Empty) {

    // The uid is kept as a number here, while the base receives it as a string along with the
    // client type cast to int.
    _m_lMccUid = _uid;
    _m_bIsEnable = false;
  }

    public override void ConnectFail() {
        
        // 重连
        ALMonoTaskMgr.instance.addMonoTask
            (ALCommonActionMonoTask.createCommonActionTask(LANRARIAChatInfo.instance.reqConnect), 10f);
    }
	public override void Disconnect(DisconnectReason _reason) {
        // Disabling first stops receiveMes and heart from acting during the disconnect.
        _m_bIsEnable = false;

        LANRARIAChatInfo.instance.unsetSession();

        // 重连
        GarvaFen.ALMonoTaskMgr.instance.addMonoTask
            (ALCommonActionMonoTask.createCommonActionTask(LANRARIAChatInfo.instance.reqConnect), 10f);

    }

    public override void InitFail() {
        // 重连
        GarvaFen.ALMonoTaskMgr.instance.addMonoTask
            (ALCommonActionMonoTask.createCommonActionTask(LANRARIAChatInfo.instance.reqConnect), 10f);
    }

    public override void LoginFail() {
        // 重连
        GarvaFen.ALMonoTaskMgr.instance.addMonoTask
            (ALCommonActionMonoTask.createCommonActionTask(LANRARIAChatInfo.instance.reqConnect), 10f);
    }

    public override void LoginSuc(string _customRetMsg) {
        // Enabling before the heartbeat is scheduled lets heart actually send when it runs.
        _m_bIsEnable = true;

        // 启动心跳
        GarvaFen.ALMonoTaskMgr.instance.addMonoTask
            (ALCommonActionMonoTask.createCommonActionTask(heart), 10f);

        // 请求加入聊天室
        LANRARIAChatInfo.instance.reqJoinSession();
    }


	public override void receiveMes(byte[] _mes) {
    // Messages that arrive before login success or after quit or disconnect are dropped.
    if (!_m_bIsEnable) {
      return;
    }
    
    WCGSingleton<WCGChatProtocolDispather>.instance.DealProtocol(this, _mes);  // 用协议联系器检查处理状况
	}

  // 功能函数

  protected override bool _onInitConnection() {
    return true;
  }

  /// <summary>
  /// 主动退出
  /// </summary>
  public void quit() {
    // Disabling before logout stops dispatch and heartbeats for this instance.
    _m_bIsEnable = false;

    logout();
  }

  /// <summary>
  /// 发送心跳
  /// </summary>
  public void heart() {
    // When disabled this returns without sending, so no further reply comes back to reschedule the
    // heartbeat. sendMsg is the static helper, so it sends through the current static instance.
    if (!_m_bIsEnable) {
      return;
    }

    MCCGC2GS_001_001_ReqHeart msg = new MCCGC2GS_001_001_ReqHeart();
    sendMsg(msg);
  }
} /** end of WCGChatClientListener **/
