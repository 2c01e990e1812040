/*
 * Plays a list of sprites at a fixed frame time. WCGAnimationClip stores the frames and their
 * count, and WCGAnimationState keeps play time, speed and the loop flag. On each Update call, the
 * state moves a frame index forward and writes the sprite to the given renderer only when the
 * index changes.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using GarvaFen;

public class WCGAnimationClip
{
    private List<Sprite> _l_frames;
    private float _f_frameTime;
    private int _l_framesCount;
    /// <summary>
    /// Returns null for a missing list or an index past the end; the index must not be negative.
    /// </summary>
    public Sprite getSprite(int _idx)
    {
        if (object.ReferenceEquals(null, _l_frames) || _idx >= _l_frames.Count)
        {
            return null;
        }

        return _l_frames[_idx];
    }
    public float FrameTime
    {
        get{return _f_frameTime;}
        set{ _f_frameTime = value;}
    }
    /// <summary>
    /// Captured when Frames is assigned, so later edits to the same list do not change it.
    /// </summary>
    public int FramesCount{get{return _l_framesCount;}}
    public List<Sprite> Frames
    {
        get{return _l_frames;}
        set{_l_frames = value; _l_framesCount = value == null ? 0 : value.Count;}
    }
}


public class WCGAnimationState
{
    private WCGAnimationClip _AnimationClip = new WCGAnimationClip();
    private bool _b_isPlaying;

    /// <summary>
    /// 播放时间
    /// </summary>
    private float _f_playTime;

    /// <summary>
    /// 动作速度
    /// </summary>
    private float _f_speed = 1.0f;

    /// <summary>
    /// Frame that should be shown; _m_iCurFrame is the one last drawn, and -1 there forces the next
    /// refresh to redraw.
    /// </summary>
    private int _m_iNeedPlayFrame;

    private int _m_iCurFrame;
    private bool _m_bIsLoop;

    public float speed{get{return _f_speed;}set{_f_speed = value;}}
    public bool isPlaying{get{return _b_isPlaying;}set{_b_isPlaying = value;}}
    public float time
    {
        get{return _f_playTime;}
        // Seeking derives the target frame from the time and sets -1 so the next refresh redraws.
        set
        {
            _f_playTime = value;
            _m_iCurFrame = -1;
            _m_iNeedPlayFrame = (int)(_f_playTime / _AnimationClip.FrameTime);
        }
    }

    public void setClip(float _frameTime, List<Sprite> _frames, bool _isLoop)
    {
        _AnimationClip.FrameTime = _frameTime;
        _AnimationClip.Frames = _frames;
        _m_bIsLoop = _isLoop;
        _m_iCurFrame = -1;
        _m_iNeedPlayFrame = 0;
    }

	/// <summary>
	/// Does nothing when not playing, with no renderer, no frames or a non-positive frame time.
	/// Play time grows by deltaTime times speed, whole frame times become frame steps, and the
	/// remainder is kept. Example: frame time 0.1 and 4 frames, at frame 3 with 0.05 stored; a 0.2
	/// step gives 0.25, so 2 frames and 0.05 left. Frame 5 wraps to 1 when looping and holds at 3
	/// otherwise. A single-frame clip always targets frame 0.
	/// </summary>
	public void Update(SpriteRenderer _renderer)
    {
        if (!_b_isPlaying) {
            return;
        }

        if (object.ReferenceEquals(null, _renderer) || _AnimationClip.FramesCount == 0|| _AnimationClip.FrameTime <=0)
        {
            return;
        }

        bool _is_need_refresh = false;
        if (_AnimationClip.FramesCount > 1)
        {

            // 时间计算
            _f_playTime+=Time.deltaTime*_f_speed;
            if (_f_playTime >= _AnimationClip.FrameTime)
            {
                int _add_frame = (int)(_f_playTime / _AnimationClip.FrameTime);
                _f_playTime = _f_playTime % _AnimationClip.FrameTime;
                _m_iNeedPlayFrame += _add_frame;
                if (_m_iNeedPlayFrame >= _AnimationClip.FramesCount)
                {
                    if (_m_bIsLoop)
                    {
                        _m_iNeedPlayFrame -= _AnimationClip.FramesCount;
                    }
                    else
                    {
                        _m_iNeedPlayFrame = _AnimationClip.FramesCount - 1;
                    }
                }
                _is_need_refresh = true;
            }
        }
        else
        {
            _is_need_refresh = true;
            _m_iNeedPlayFrame = 0;
        }

        // 渲染
        if (_is_need_refresh && _m_iCurFrame != _m_iNeedPlayFrame)
        {
            _m_iCurFrame = _m_iNeedPlayFrame;
            _renderer.sprite = _AnimationClip.getSprite(_m_iCurFrame);
        }
    }
}
