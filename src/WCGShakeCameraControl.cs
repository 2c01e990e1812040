/*
 * Produces a random camera position jitter that keeps its full radius for the steady duration,
 * then shrinks linearly to zero over the fade duration. It runs on unscaled time, so the time
 * scale does not stretch it. Example: radius 0.5, duration 1 and fade 2 give a radius of 0.25 two
 * seconds after creation. The shake stays enabled until the end time, and the focus offsets are
 * always zero.
 */
using UnityEngine;
using GarvaFen;

public class WCGShakeCameraControl : _IALCameraExtraController
{
	float						_m_fShakeRadius;
	float						_m_fShakeRadiusPerFade;
	float						_m_fEndTime;
	float						_m_fStartLowwerTime;
	
	public WCGShakeCameraControl(float _radius, float _duration, float _fadeDuration)
	{
		_m_fShakeRadius = _radius;
		// Radius lost per second of fade. A fade duration of 0 makes this infinite for a positive
		// radius, so the radius drops straight to 0 once the steady phase ends.
		_m_fShakeRadiusPerFade = _radius / _fadeDuration;
		_m_fEndTime = Time.unscaledTime + _duration + _fadeDuration;
		_m_fStartLowwerTime = Time.unscaledTime + _duration;
	}
	
	public bool enable
	{
		get
		{
			return Time.unscaledTime <= _m_fEndTime;
		}
	}
	
	public Vector3 getExtraFocusPosition ()
	{
		return Vector3.zero;
	}

	public Vector3 getExtraOriginFocusPosition()
	{
		return Vector3.zero;
	}
	
	public Vector3 getExtraOriginPosition()
	{
		return Vector3.zero;
	}
	
	public Vector3 getExtraPosition()
	{
		float	curRadius = _m_fShakeRadius;
		// The clamp stops the radius from going negative in the gap between reaching zero and
		// enable turning false.
		if(Time.unscaledTime > _m_fStartLowwerTime)
		{
			curRadius = _m_fShakeRadius - _m_fShakeRadiusPerFade * (Time.unscaledTime - _m_fStartLowwerTime);
			if(curRadius < 0.0f)
			{
				curRadius = 0.0f;
			}
		}

		float	x = Random.Range(-curRadius, curRadius);
		float	y = Random.Range(-curRadius, curRadius);
		float	z = Random.Range(-curRadius, curRadius);
		
		return new Vector3(x, y, z);
	}
}
