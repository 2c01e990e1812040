/*
 * Holds the camera scale for a tutorial step, read as a single float by readVariable. The effect
 * type it reports is SCALE_CAMERA.
 */
using UnityEngine;

/// <summary>
/// 设置相机缩放
/// </summary>
public class WCGTutorialEffectSetScaleCamera : _AWCGTutorialEffectInfo
{
    private float _m_fScale;

    protected WCGTutorialEffectSetScaleCamera()
    {
        
    }

    public float Scale
    {
        get 
        {
            return _m_fScale;
        }
    }

	public override EWCGTutorialEffectType effectType 
	{
		get 
		{
			return EWCGTutorialEffectType.SCALE_CAMERA;
		}
	}
	
	public static new WCGTutorialEffectSetScaleCamera readVariable(string _str)
	{
	 
		// The whole string must be one float. A parse failure is not caught here and propagates to
		// the caller.
		return new WCGTutorialEffectSetScaleCamera(){ _m_fScale = float.Parse(_str)};
	}
}
