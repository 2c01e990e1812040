/*
 * Moves a UI RectTransform in response to gyro rotation deltas, with each axis's displacement
 * capped at a share of the screen size. _onInit stores the start position and turns each distance
 * cap into a rotation cap. _onMove accumulates rotation and displacement per axis and adds each
 * frame's step along that axis's direction vector. _onReset clears the totals and restores the
 * start position. Before _onInit runs, the caps are zero, so every step comes out as zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Gyro2DSettings
{
    public bool enable;
    public float sensitivity;
    public float maxDistancePercent;   //最大位移量
    public Vector2 directionVector;   //关联方向
}

public class WCGGUIMono2DGyro: WCGGUIMonoGyro
{
	public RectTransform target;
    public Gyro2DSettings horizontalSettings;
    public Gyro2DSettings verticalSettings;

    private float _m_fTotalRotationX = 0f;   //总横向/俯仰角度
    private float _m_fTotalRotationY = 0f;   //总纵向/侧滚角度
    private float _m_fHorizontalTotalMove = 0f;   //总横向位移
    private float _m_fVerticalTotalMove = 0f;   //总纵向位移
    private float _m_fMaxAbsRotationX = 0f;   //俯仰角绝对值最大值
    private float _m_fMaxAbsRotationY = 0f;   //侧滚角绝对值最大值

    private float _m_fHorizontalFrameMove;  //横向小幅位移
    private float _m_fVerticalFrameMove;  //纵向小幅位移
    private Vector2 _m_vOriginalPos;   //原始位置
    /// <summary>
    /// Pixel caps: the screen dimension times maxDistancePercent.
    /// </summary>
    private float _m_fMaxDistanceX;
    private float _m_fMaxDistanceY;

    //临时变量
	float _m_fTempValueX;
	float _m_fTempValueY;

	protected override void _onInit ()
    {
		if(null == target)
		{
			return;
		}
		// Saved so _onReset can put the target back exactly.
		_m_vOriginalPos = target.anchoredPosition;
		if (null != horizontalSettings) {
			// Example: width 1920 and percent 0.05 give a 96-pixel cap, and sensitivity 8 turns
			// that into a 12-unit rotation cap. Sensitivity 0 makes the rotation cap infinite, or
			// NaN for a zero cap, so the clamp branches never fire.
			_m_fMaxDistanceX = Screen.width * horizontalSettings.maxDistancePercent;
			_m_fMaxAbsRotationY = _m_fMaxDistanceX / horizontalSettings.sensitivity;
			// Normalized in place so the step length is split between x and y without being
			// scaled; a zero vector stays zero and moves nothing.
			horizontalSettings.directionVector.Normalize();
		}
        if (null != verticalSettings) {
			_m_fMaxDistanceY = Screen.height * verticalSettings.maxDistancePercent;
			_m_fMaxAbsRotationX = _m_fMaxDistanceY / verticalSettings.sensitivity;
			verticalSettings.directionVector.Normalize();
		}
	}
	protected override void _onMove(Vector3 _xyzAngle)
    {
		if(null == target)
		{
			return;
		}

		_m_fTempValueX = 0;
		_m_fTempValueY = 0;
		if (null != horizontalSettings && horizontalSettings.enable) {
			// Horizontal movement follows the y rotation, while vertical movement follows the
			// negated x rotation.
			_m_fTotalRotationY += _xyzAngle.y;
			if (_m_fTotalRotationY > _m_fMaxAbsRotationY)
            {
				// Past the cap, the step is just what remains to reach it, so displacement pins at
				// ±cap while rotation keeps accumulating. Example: cap 96 and total 90 give a step
				// of 6, then 0 on later frames.
				_m_fHorizontalFrameMove = _m_fMaxDistanceX - _m_fHorizontalTotalMove;
			} else if (_m_fTotalRotationY < -_m_fMaxAbsRotationY)
            {
				_m_fHorizontalFrameMove = -_m_fMaxDistanceX - _m_fHorizontalTotalMove;
			} else
            {
				// Inside the cap the step is linear, e.g. sensitivity 8 times a delta of 0.5 gives
				// 4 pixels.
				_m_fHorizontalFrameMove = horizontalSettings.sensitivity * _xyzAngle.y;
			}
			_m_fHorizontalTotalMove += _m_fHorizontalFrameMove;
			_m_fTempValueX += horizontalSettings.directionVector.x * _m_fHorizontalFrameMove;
			_m_fTempValueY += horizontalSettings.directionVector.y * _m_fHorizontalFrameMove;
		}
		if (null != verticalSettings && verticalSettings.enable)
        {
			// Subtracting x inverts pitch, so a positive x delta gives a negative vertical step.
			_m_fTotalRotationX -= _xyzAngle.x;
			if (_m_fTotalRotationX > _m_fMaxAbsRotationX) {
				_m_fVerticalFrameMove = _m_fMaxDistanceY - _m_fVerticalTotalMove;
			} else if (_m_fTotalRotationX < -_m_fMaxAbsRotationX) {
				_m_fVerticalFrameMove = -_m_fMaxDistanceY - _m_fVerticalTotalMove;
			} else {
				_m_fVerticalFrameMove = -verticalSettings.sensitivity * _xyzAngle.x;
			}
			_m_fVerticalTotalMove += _m_fVerticalFrameMove;
			_m_fTempValueX += verticalSettings.directionVector.x * _m_fVerticalFrameMove;
			_m_fTempValueY += verticalSettings.directionVector.y * _m_fVerticalFrameMove;
		}
        // Steps are added to the current position, not set from the original, so the running
        // totals are what enforce the caps.
        target.anchoredPosition += new Vector2(_m_fTempValueX, _m_fTempValueY);
	}
	/// <summary>
	/// Zeroing every accumulator means caps are measured again from the restored original position.
	/// </summary>
	protected override void _onReset()
    {
		_m_fTotalRotationX = 0f;   //总横向/俯仰角度
		_m_fTotalRotationY = 0f;   //总纵向/侧滚角度
		_m_fHorizontalTotalMove = 0f;   //总横向位移
		_m_fVerticalTotalMove = 0f;   //总纵向位移
		_m_fHorizontalFrameMove  = 0f;
		_m_fVerticalFrameMove  = 0f;
		_m_fTempValueX = 0f;
		_m_fTempValueY = 0f;
		if(null != target)
		{
			target.anchoredPosition = _m_vOriginalPos;
		}
	}
}
