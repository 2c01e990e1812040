/*
 * Shows a value/maximum pair as a slider fill plus a text label. _m_fCurValue caches the last
 * ratio drawn so that a repeated ratio skips the slider update; it starts at -1 so the first call
 * draws. showScale clamps the ratio to 0..1 and always prints cur/max. setSlideInfo treats a
 * negative maximum as full and prints max when the ratio is exactly 1.
 */
using System;
using UnityEngine;

public class WCGGGUIWndCommonSliderInfo : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonSliderInfo>
{

    private float _m_fCurValue;

    public WCGGGUIWndCommonSliderInfo(WCGGGUIMonoCommonSliderInfo _wnd)
        : base (_wnd)
    {

    }
    //////////////////////////////////////////////////////////////////////////

    //callback func

    //////////////////////////////////////////////////////////////////////////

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
        _m_fCurValue = -1;

    }

    public void showScale(Int64 _showCurValue, Int64 _showMaxValue)
    {
        if (null == wnd)
        {
            return;
        }

        // A zero maximum would divide by zero, so the call is ignored and the previous display
        // stays.
        if (_showMaxValue == 0)
        {
            return;
        }

        // Example: 150 of 100 gives 1.5, clamped to 1; -20 of 100 clamps to 0.
        float _scale = _showCurValue * 1f / _showMaxValue;

        //为什么这里是对 0 ~ 1 做限定呢? 有的测试用例会直接跨过 这个真实的中间值 ( 如: 某测试case 中 初始值 -> 突然在一帧里面变为 Max 值  
        if (_scale < 0)
        {
            _scale = 0;
        }
        if (_scale > 1)
        {
            _scale = 1;
        }

        // A repeated ratio returns early after refreshing only the label: 5/10 after 50/100
        // shows 5/10.
        if (_scale == _m_fCurValue)
        {
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtValue, _showCurValue + "/" + _showMaxValue);
            return;
        }

        _m_fCurValue = _scale;

        GarvaFen.ALUGUICommon.setSliderScale(wnd.sldValue, _m_fCurValue);


        //显示数字 
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtValue, _showCurValue + "/" + _showMaxValue);


        //满值显示 //始终显示文本
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goShowMaxNoTouch, _m_fCurValue < 1);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.goShowMaxNoTouch, _m_fCurValue == 1);
    }


    public void setSlideInfo(
        Int64 _curValue,
        Int64 _maxValue)
    {
        if (null == wnd)
        {
            return;
        }

        if (_maxValue == 0)
        {
            return;
        }

        // Not clamped here. 3/10 gives 0.3 and shows 3/10, while 10/10 gives 1 and shows max. Any
        // negative maximum gives 1 and shows max, and 15/10 passes 1.5 to the slider and shows
        // 15/10.
        float _scale = _maxValue < 0 ? 1 : (_curValue * 1f / _maxValue);

        // Same ratio as last drawn: only the label is refreshed, and unlike showScale it switches
        // to max at a ratio of 1.
        if (_scale == _m_fCurValue)
        {
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtValue, _scale == 1f ? "max" : (_curValue.ToString() + "/" + _maxValue.ToString()));
            return;
        }

        _m_fCurValue = _scale;

        GarvaFen.ALUGUICommon.setSliderScale(wnd.sldValue, _m_fCurValue);

        string _txtValue = _m_fCurValue == 1f ? "max" : (_curValue.ToString() + "/" + _maxValue.ToString());
        //显示数字 
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtValue, _txtValue);
    }

}
