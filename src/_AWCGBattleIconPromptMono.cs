using UnityEngine;

using GarvaFen;

/// <summary>
/// A pooled prompt shown for a while at a battle map position with an icon (a team skill used, a
/// map remark): init places and shows it, the icon's sprite comes when loaded (_onTextureLoaded,
/// kept only if it is still the icon asked for), reset gives the sprite back.
/// </summary>
public abstract class _AWCGBattleIconPromptMono : MonoBehaviour
{
    public SpriteRenderer iconRenderer;

    private WCGGSpriteIndex _m_iIcon;
    private _ATALObjResObj<Sprite> _m_rIconRes;

    public void init(Vector3 _pos, WCGGSpriteIndex _icon)
    {
        _releaseIcon();
        _m_iIcon = _icon;
        transform.position = _pos;
        gameObject.SetActive(true);
    }

    public void _onTextureLoaded(_ATALObjResObj<Sprite> _resObj)
    {
        if (null == _resObj)
        {
            return;
        }
        if (null == _m_iIcon || _resObj.mainId != _m_iIcon.mainId || _resObj.subId != _m_iIcon.subId)
        {
            _resObj.discard();
            return;
        }
        _releaseIcon();
        _m_rIconRes = _resObj;
        if (null != iconRenderer)
        {
            iconRenderer.sprite = _resObj.obj;
        }
    }

    public void reset()
    {
        _releaseIcon();
        _m_iIcon = null;
    }

    private void _releaseIcon()
    {
        if (null != _m_rIconRes)
        {
            _m_rIconRes.discard();
            _m_rIconRes = null;
        }
        if (null != iconRenderer)
        {
            iconRenderer.sprite = null;
        }
    }
}
