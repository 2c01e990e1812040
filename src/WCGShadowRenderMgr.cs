using UnityEngine;

/// <summary>
/// The picture of the units' shadows that the terrain's material lays over the ground
/// (WCGTerrainMatMono), and how dark it is drawn (the map's shadow_alpha).
/// </summary>
public class WCGShadowRenderMgr
{
    // Pixels of a side of the shadow picture.
    private const int _g_iShadowTextureSize = 512;

    private static WCGShadowRenderMgr _g_instance = new WCGShadowRenderMgr();

    private Texture _m_tShadowRenderTexture;
    private float _m_fShadowAlpha;

    public static WCGShadowRenderMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGShadowRenderMgr();
            }
            return _g_instance;
        }
    }

    public WCGShadowRenderMgr()
    {
        _m_tShadowRenderTexture = null;
        _m_fShadowAlpha = 1f;
    }

    /// <summary>
    /// Made at the first ask, then kept for every battle.
    /// </summary>
    public Texture shadowRenderTexture
    {
        get
        {
            if (null == _m_tShadowRenderTexture)
            {
                _m_tShadowRenderTexture = new Texture2D(_g_iShadowTextureSize, _g_iShadowTextureSize);
            }
            return _m_tShadowRenderTexture;
        }
    }

    public float shadowAlpha
    {
        get { return _m_fShadowAlpha; }
    }

    /// <summary>
    /// Set as a battle's map loads; clamped to 0..1.
    /// </summary>
    public void setShadowAlpha(float _alpha)
    {
        _m_fShadowAlpha = Mathf.Clamp01(_alpha);
    }
}
