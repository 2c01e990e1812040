/*
 * Plays frame animations on one SpriteRenderer. Clips are registered under long ids as
 * WCGAnimationState objects, Play selects one as the current state, and the Unity Update advances
 * only that state. A lead-in sprite passed to Play is shown for one frame in place of the clip,
 * then normal advancing resumes. Speed changes go to the stored states; colour, alpha, layer and
 * flips go straight to the renderer.
 */
using System.Collections.Generic;

using UnityEngine;
using GarvaFen;


public class WCGSpriteAnim : MonoBehaviour
{
    private Dictionary<long, WCGAnimationState> _d_animStatesMap = new Dictionary<long, WCGAnimationState>(16);


    public SpriteRenderer spriteRenderer;
	//播放特效
    private Sprite _s_fadeAnim;
    /// <summary>
    /// True while normal playback runs; false means a lead-in sprite is waiting to be shown once.
    /// </summary>
    private bool _b_isPlayFade = true;
    private WCGAnimationState curAnim;


    public void setLayer(int _layer)
    {
        if (null == spriteRenderer || null == spriteRenderer.gameObject)
        {
            return;
        }

        spriteRenderer.gameObject.layer = _layer;
    }

    public void setAlpha(float _alpha)
    {
        if (null == spriteRenderer)
        {
            return;
        }
        Color _color = spriteRenderer.color;
        _color.a = _alpha;
        ALUGUICommon.setUIObjColor(spriteRenderer, _color);
    }
	public void setColor(Color _color)
	{
		if (null == spriteRenderer) {
			return;
		}
		ALUGUICommon.setUIObjColor (spriteRenderer, _color);
	}


    public void Clear()
    {
        spriteRenderer.sprite = null;
        _d_animStatesMap.Clear();
    }

    /// <summary>
    /// When a lead-in sprite is pending, shows it instead of advancing the clip and clears it, so
    /// the next call advances normally.
    /// </summary>
    void Update()
    {
		if (_b_isPlayFade) {
			if(null != curAnim)
			{
				curAnim.Update(spriteRenderer);
			}
		}
		else{
			_b_isPlayFade = true;
			if(null != spriteRenderer){
				spriteRenderer.sprite = _s_fadeAnim;
			}
			_s_fadeAnim = null;
		}
    }

    public void chengeGlobalSpeed(float _speedRate)
    {
        foreach (WCGAnimationState state in _d_animStatesMap.Values)
        {
            state.speed = _speedRate;
        }
    }

    public void changeSpeed(long _animId, float _speed)
    {
        WCGAnimationState _cur_anim = null;
        if (_d_animStatesMap.TryGetValue(_animId, out _cur_anim))
        {
            _cur_anim.speed = _speed;
        }
    }

    /// <summary>
    /// Always creates a fresh state, so an existing id loses its speed and play position.
    /// </summary>
    public void AddAnimation(long _animId, float _frameTime, List<Sprite> _frames, bool _isLoop)
    {
        WCGAnimationState _new_state = new WCGAnimationState();
        _new_state.setClip(_frameTime, _frames, _isLoop);
        _d_animStatesMap[_animId] = _new_state;
    }

    /// <summary>
    /// Rewinds the chosen state to time 0 and calls Update at once, so a lead-in sprite appears in
    /// the same frame. An unknown id leaves curAnim null and stops advancing, though a lead-in
    /// sprite passed with it still shows on the next Update.
    /// </summary>
    public void Play(long _animId, Sprite _fadeAnim = null)
    {
        _s_fadeAnim = _fadeAnim;
		if (null != _fadeAnim) {
			_b_isPlayFade = false;
		}
        _d_animStatesMap.TryGetValue(_animId, out curAnim);

        if(null == curAnim)
        {
            return;
        }
        curAnim.isPlaying = true;
        curAnim.time = 0.0f;
        Update();
    }

    /// <summary>
    /// Stop also rewinds to time 0, while Pause keeps the position for Resume.
    /// </summary>
    public void Stop()
    {
        if (null == curAnim)
        {
            return;
        }

        curAnim.isPlaying = false;
        curAnim.time = 0.0f;
    }

    public void Pause()
    {
        if (null == curAnim)
        {
            return;
        }

        curAnim.isPlaying = false;
    }

    public void Resume()
    {
        if (null == curAnim)
        {
            return;
        }
        curAnim.isPlaying = true;
    }

    public bool flipX
    {
        get {
            if (null == spriteRenderer) {
                return false;
            }
            return spriteRenderer.flipX;
        }
        set
        {
            if (null == spriteRenderer) {
                return;
            }
            spriteRenderer.flipX = value;
        }
    }

    public bool flipY
    {
        get
        {
            if (null == spriteRenderer)
            {
                return false;
            }
            return spriteRenderer.flipY;
        }
        set
        {
            if (null == spriteRenderer)
            {
                return;
            }
            spriteRenderer.flipY = value;
        }
    }
}
