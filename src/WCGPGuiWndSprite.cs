using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An Image of a window showing a platform sprite (WCGPSpriteIndex) from the platform resources.
/// </summary>
public class WCGPGuiWndSprite : _ATWCGGuiWndResObj<Sprite>
{
    private Image _m_iImage;

    public WCGPGuiWndSprite(Image _image) : base(_image)
    {
        _m_iImage = _image;
    }

    protected override _ATALObjCore<Sprite> _objCore { get { return WCGPSpriteResCore.instance; } }

    protected override void _setShowObj(Sprite _obj)
    {
        _m_iImage.sprite = _obj;
    }

    public void setTexture(WCGPSpriteIndex _spriteIndex)
    {
        if (null == _spriteIndex)
        {
            discardTexture();
            return;
        }
        _setTexture(_spriteIndex.mainId, _spriteIndex.subId);
    }
}
