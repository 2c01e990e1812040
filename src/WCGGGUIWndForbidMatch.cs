/*
 * Shows a match-ban window with a live countdown. init turns a remaining duration into an absolute
 * deadline on Unity's real-time clock, starts a per-frame task running _update and shows the
 * window. _update redraws the hh:mm:ss label only when the whole-second value changes; at zero it
 * stops the task, hides the window and rolls the UI back. Hiding the window also stops the task.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndForbidMatch : _AWCGGGUIBasicWnd<WCGGGUIMonoForbidMatch>
{
    private static WCGGGUIWndForbidMatch _g_instance = new WCGGGUIWndForbidMatch();

    private long curTime = 0;
    private long lastTime = 0;
    private long _m_lCountdownTime = 0;
    private WCGFrameCommonTask _m_ctCommonTask;

    protected WCGGGUIWndForbidMatch():base(EALUIWndLayer.ADDITION)
    {
    }

    public   static     WCGGGUIWndForbidMatch        instance
    {
        get
        {
            if(_g_instance == null)
                _g_instance = new WCGGGUIWndForbidMatch();
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get{return WCGGGUIMonoForbidMatch.assetPath;}
    }

    protected override string _monoObjName
    {
        get{return WCGGGUIMonoForbidMatch.objName;}
    }

    protected override ALResourceCore _resourceCore
    {
        get{ return WCGGameResCore.instance; }
    }

    protected    override     void    _onShowWnd()
    {

    }

    protected   override        void    _onHideWnd()
    {
		if(_m_ctCommonTask != null)
			_m_ctCommonTask.setDisable();
        _m_ctCommonTask = null;
    }
    
    protected   override        void    _onReset()
    {

    }
    
    protected   override        void    _onDiscard()
    {

    }
        
    protected   override        void    _onWndInitDone()
    {
        if(wnd == null) return;

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
    }
    void _onClickCloseBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    public void init(long _countDownTiem)
    {
        // A zero or negative duration rolls the UI back at once without starting a countdown.
        if(_countDownTiem <= 0)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
            return;
        }
        
        // Deadline in whole seconds of real time; e.g. a duration of 90 at 1000.7 s gives 90 +
        // 1000 = 1090.
        _m_lCountdownTime = _countDownTiem + (long)Time.realtimeSinceStartup;

        // Stops any task from an earlier init so two updaters never tick at once.
        if(_m_ctCommonTask != null)
            _m_ctCommonTask.setDisable();

        _m_ctCommonTask = WCGFrameCommonTask.startTask(_update);

        if(wnd != null)
        {
            ALUGUICommon.setLabelTxt(wnd.content, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*forbid_match"));
        }
        if (isShow == false)
        {
            showWnd();
        }
    }


    void _update()
    {
        if (isShow == false)
            return;
        // Remaining seconds; with a deadline of 1090 at 1005.3 s this is 85.
        curTime = _m_lCountdownTime - (long)Time.realtimeSinceStartup;

        if (curTime <= 0)
        {
            if (_m_ctCommonTask != null)
            {
                _m_ctCommonTask.setDisable();
            }
            hideWnd();
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
            return;
        }

        // lastTime keeps the value last drawn, so the label is rewritten once per second rather
        // than every frame.
        if (curTime != lastTime)
        {
            lastTime = curTime;
            _setCountdownTimeView(lastTime);
        }
    }

    private void _setCountdownTimeView(long _time)
    {
        if ((null == wnd) || _time <= 0)
        {
            return;
        }

        // For example, 3725 seconds shows 01:02:05; D2 pads to two digits, so hours above 99
        // simply grow wider.
        ALUGUICommon.setLabelTxt(wnd.CountDowntext,  string.Format("{0:D2}:{1:D2}:{2:D2}",
             _time / 3600,
            (_time % 3600) / 60,
            _time % 60));
    }

}
