/*
 * Abstract base for a scrolling marquee banner on the ADDITION_NOOP layer. showTextInfo displays a
 * message at once when the banner is idle, or queues it while another is scrolling. showInfo
 * scales the banner to full size, resets the text position, and starts WCGHorseRaceLampFadeTask.
 * Each frame, that task moves the text left in proportion to elapsed real time and finally calls
 * _showNext. _showNext plays the oldest queued message, or scales the banner to 0 and marks it
 * idle when the queue is empty.
 */
using GarvaFen;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class _ATWCGGGUIWndBaseRaceLamp : _AWCGGGUIBasicWnd<WCGGGUIMonoBaseRaceLamp>
{
    /// <summary>
    /// First-in, first-out queue of messages waiting for the current one to finish.
    /// </summary>
    private List<string> _m_lPendingShowInfoList;
    /// <summary>
    /// True while a message is scrolling. Set in showInfo and cleared by _showNext when the queue
    /// runs out.
    /// </summary>
    private bool _m_bIsShow;

    public _ATWCGGGUIWndBaseRaceLamp()
        : base(EALUIWndLayer.ADDITION_NOOP)
    {
    }

    public void scaleWnd(float _scale)
    {
        if (null == wnd)
        {
            return;
        }
        // Visibility is controlled by scale (1 or 0), not by showing or hiding the window.
        ALUGUICommon.setUIObjScale(wnd, _scale);
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
    }
    protected override void _onDiscard()
    {
    }
    protected override void _onWndInitDone()
    {
        this._m_lPendingShowInfoList = new List<string>();
        this._m_bIsShow = false;
    }

    public void showTextInfo(string _info)
    {
        if (null == this.wnd || null == this.wnd.text)
        {
            return;
        }

        if (!this._m_bIsShow)
        {
            ALUGUICommon.setLabelTxt(this.wnd.text, _info);
            this.showInfo(_info);
        }
        else if (null != this._m_lPendingShowInfoList)
        {
            this._m_lPendingShowInfoList.Add(_info);
        }
    }

    private void _showNext()
    {
        if ( null == this._m_lPendingShowInfoList || 0 == this._m_lPendingShowInfoList.Count)
        {
            this.scaleWnd(0f);
            this._m_bIsShow = false;
            return;
        }

        // Shows the oldest entry first, then removes it.
        this.showInfo(this._m_lPendingShowInfoList[0]);
        this._m_lPendingShowInfoList.RemoveAt(0);
    }

    private void showInfo(string _str)
    {
        scaleWnd(1f);
        this._m_bIsShow = true;
        this._resetPos();

        if (null != this.wnd && null != this.wnd.text)
        {
            ALUGUICommon.setLabelTxt(this.wnd.text, _str);
            // Scroll distance is the text's preferred width plus the mask width, so the text
            // crosses the whole mask. For example, 300 + 500 at 100 px/s takes 8 seconds.
            ALMonoTaskMgr.instance.addMonoTask( 
                new WCGHorseRaceLampFadeTask(this, ( this.wnd.text.preferredWidth + this.wnd.maskWidth), this.wnd.perSecondPix, this._showNext));
        }
    }

    public void moveText(float _moveValue)
    {
        if (null == this.wnd || null == this.wnd.text)
        {
            return;
        }

        // Negative x moves the text left by the given distance.
        this.wnd.text.rectTransform.localPosition = new Vector3(-_moveValue, 0, 0);
    }

    private void _resetPos()
    {
        if (null == this.wnd || null == this.wnd.text)
        {
            return;
        }

        this.wnd.text.rectTransform.localPosition = Vector3.zero;
    }

    protected class WCGHorseRaceLampFadeTask : _IALBaseMonoTask
    {
        private float _m_fFadeTime;
        private float _m_fStartTime;
        private Action _m_dOnDone;
        private float _m_fFadeLength;
        private _ATWCGGGUIWndBaseRaceLamp _m_wHorseRaceLampWnd;

        public WCGHorseRaceLampFadeTask(_ATWCGGGUIWndBaseRaceLamp _horseRaceLamp,
                                            float _fadeLength, int _fadeSpeed,
                                            Action _onDone)
        {
            this._m_fFadeLength = _fadeLength;
            // Duration is distance divided by speed; 800 pixels at 100 px/s gives 8 seconds.
            this._m_fFadeTime = this._m_fFadeLength / _fadeSpeed;

            // Uses real time, so Time.timeScale does not slow the scroll.
            this._m_fStartTime = Time.realtimeSinceStartup;
            this._m_wHorseRaceLampWnd = _horseRaceLamp;
            this._m_dOnDone = _onDone;
        }

        public void deal()
        {
            float curTime = Time.realtimeSinceStartup - this._m_fStartTime;
            // Once the duration has passed, the task calls the callback and does not re-add
            // itself, which ends it.
            if (curTime >= this._m_fFadeTime)
            {
                if (null != this._m_dOnDone)
                {
                    this._m_dOnDone();
                }
                return;
            }

            if (null != this._m_wHorseRaceLampWnd)
            {
                // Offset is the distance times the elapsed fraction; at 2 of 8 seconds over 800
                // pixels it is 200.
                this._m_wHorseRaceLampWnd.moveText(this._m_fFadeLength * (curTime / this._m_fFadeTime));
            }

            // Re-queues itself so it runs again next frame.
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }


}
