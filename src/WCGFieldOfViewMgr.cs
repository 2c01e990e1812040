/*
 * Keeps a fog-of-war mask as an RGB texture with one pixel per map cell. Black marks a visible
 * cell, grey a half-seen cell, and lighter shades mark unseen or deep-fog cells; initFogEnv sets
 * those shades. Init builds and fills the texture and binds it as the _Mask of a registered
 * minimap RawImage. The three setters only write pixels and raise a dirty flag, and Render uploads
 * the pending changes in one Apply.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WCGFieldOfViewMgr
{
    /// <summary>
    /// Fill used for deep fog; after initFogEnv each channel equals _deepFogAlpha.
    /// </summary>
    private static Color _g_cUnvisableColor = new Color (1f, 1f, 1f);
    /// <summary>
    /// Visible cells are pure black whatever initFogEnv receives.
    /// </summary>
    private static Color _g_cCanSee = new Color (0.0f, 0.0f, 0.0f);
    private static Color _g_cHalfCanSee = new Color (0.5f, 0.5f, 0.5f);
    private static Color _g_cCanNotSee = new Color (1f, 1f, 1f);

    private static WCGFieldOfViewMgr _g_instance = new WCGFieldOfViewMgr();

    private RawImage _m_iImage;
    private Texture2D _m_tViewInfo;
    /// <summary>
    /// Set by the pixel setters and cleared by Render and resetFogTexture; Render skips the upload
    /// while it is false.
    /// </summary>
    private bool _m_bChange;

    public WCGFieldOfViewMgr()
    {

    }

    public static WCGFieldOfViewMgr instance
    {
        get {
            if(_g_instance == null)
            {
                _g_instance = new WCGFieldOfViewMgr();
            }

            return _g_instance;
        }
    }

    /// <summary>
    /// These are static fields, so later fills and pixel writes use the new shades but pixels
    /// already in the texture keep theirs. Example: (1, 0.6) gives deep fog 1, can-not-see 0.6 and
    /// half-see 0.3 on each channel.
    /// </summary>
    public static void initFogEnv(float _deepFogAlpha, float _travalledAlpha)
    {
        _g_cUnvisableColor = new Color (_deepFogAlpha, _deepFogAlpha, _deepFogAlpha);

        _g_cCanSee = new Color (0.0f, 0.0f, 0.0f);
        _g_cHalfCanSee = new Color (0.5f * _travalledAlpha, 0.5f * _travalledAlpha, 0.5f * _travalledAlpha);
        _g_cCanNotSee = new Color (_travalledAlpha, _travalledAlpha, _travalledAlpha);
    }

    public Texture2D texture
    {
        get
        {
            return _m_tViewInfo;
        }
    }

    /// <summary>
    /// Valid only after Init; before that _m_tViewInfo is null.
    /// </summary>
    public int width
    {
        get
        {
            return _m_tViewInfo.width;
        }
    }

    public int height
    {
        get
        {
            return _m_tViewInfo.height;
        }
    }

    public void Init(int _width, int _height, bool _isFogDisable, bool _isDeepFog)
    {
        // Uses one pixel per cell with no mipmaps; clamping keeps samples past an edge from
        // wrapping to the opposite side.
        _m_tViewInfo = new Texture2D(_width, _height, TextureFormat.RGB24, false);
        _m_tViewInfo.wrapMode = TextureWrapMode.Clamp;

        // _isFogDisable is passed as _canSee, so with fog disabled the map starts fully visible.
        resetFogTexture(_isFogDisable, _isDeepFog);

        _setMiniMap();
    }

    /// <summary>
    /// Fills every pixel, then applies at once and clears the dirty flag because the texture is
    /// already uploaded; _isDeepFog matters only when _canSee is false.
    /// </summary>
    public void resetFogTexture(bool _canSee, bool _isDeepFog)
    {
        if (null == _m_tViewInfo)
        {
            return;
        }

        if (_canSee)
        {
            for (int i = 0; i < _m_tViewInfo.width; ++i)
            {
                for (int j = 0; j < _m_tViewInfo.height; ++j)
                {
                    _m_tViewInfo.SetPixel(i, j, _g_cCanSee);
                }
            }
        }
        else
        {
            Color defaultColor = _g_cCanNotSee;

            if (_isDeepFog)
            {
                defaultColor = _g_cUnvisableColor;
            }

            for (int i = 0; i < _m_tViewInfo.width; ++i)
            {
                for(int j = 0; j < _m_tViewInfo.height; ++j)
                {
                    _m_tViewInfo.SetPixel(i, j, defaultColor);
                }
            }
        }

        _m_tViewInfo.Apply();

        _m_bChange = false;
    }

    public void Clear()
    {
        // Unbinding afterwards stops the minimap material from sampling the destroyed texture.
        UnityEngine.Object.Destroy(_m_tViewInfo);

        UnregMiniMap();
    }

    /// <summary>
    /// Clears the previous image's _Mask first so only one image carries the mask. This works
    /// before or after Init, since Init also calls _setMiniMap.
    /// </summary>
    public void RegMiniMap(RawImage _image)
    {
        if (null != _m_iImage)
        {
            UnregMiniMap();
        }

        _m_iImage = _image;

        _setMiniMap();
    }

    protected void _setMiniMap()
    {
        if (_m_iImage != null)
        {
            _m_iImage.material.SetTexture("_Mask", _m_tViewInfo);
        }
    }

    public void UnregMiniMap()
    {
        if (_m_iImage != null)
        {
            _m_iImage.material.SetTexture("_Mask", null);
        }

        _m_iImage = null;
    }

    /// <summary>
    /// The three setters share these guards: calls made before Init or outside the texture bounds
    /// are ignored, and a change shows only after Render.
    /// </summary>
    public void setCanSee(int _x, int _y)
    {
        if (null == _m_tViewInfo)
        {
            return;
        }

        if (_x < 0 || _y < 0 || _x >= _m_tViewInfo.width || _y >= _m_tViewInfo.height)
        {
            return;
        }

        _m_tViewInfo.SetPixel(_x, _y, _g_cCanSee);

        _m_bChange = true;
    }

    public void setHalfSee(int _x, int _y)
    {
        if (null == _m_tViewInfo)
        {
            return;
        }

        if (_x < 0 || _y < 0 || _x >= _m_tViewInfo.width || _y >= _m_tViewInfo.height)
        {
            return;
        }

        _m_tViewInfo.SetPixel(_x, _y, _g_cHalfCanSee);

        _m_bChange = true;
    }

    public void setCanNotSee(int _x, int _y)
    {
        if (null == _m_tViewInfo)
        {
            return;
        }

        if (_x < 0 || _y < 0 || _x >= _m_tViewInfo.width || _y >= _m_tViewInfo.height)
        {
            return;
        }

        _m_tViewInfo.SetPixel(_x, _y, _g_cCanNotSee);

        _m_bChange = true;
    }

    /// <summary>
    /// Call this after a batch of setter calls: Apply uploads the whole texture, so batching
    /// replaces many uploads with one. When a change is pending it needs the texture from Init.
    /// </summary>
    public void Render()
    {
        if (!_m_bChange)
        {
            return;
        }

        _m_bChange = false;

        _m_tViewInfo.Apply();
    }
}
