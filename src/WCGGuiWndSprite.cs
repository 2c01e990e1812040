/*
 * Shows game sprites on a window's Image. setTexture passes a WCGGSpriteIndex's main and sub ids
 * to the base class's _setTexture. _objCore names WCGGSpriteResCore as the core these sprites
 * belong to, and _setShowObj puts a Sprite on the Image.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An Image of a window showing a game sprite (WCGGSpriteIndex) from the game resources.
/// </summary>
public class WCGGuiWndSprite : _ATWCGGuiWndResObj<Sprite>
{
    /// <summary>
    /// Kept as Image so that the Sprite and the gray state can be set on it directly.
    /// </summary>
    private Image _m_iImage;

    public WCGGuiWndSprite(Image _image) : base(_image)
    {
        _m_iImage = _image;
    }

    protected override _ATALObjCore<Sprite> _objCore { get { return WCGGSpriteResCore.instance; } }

    protected override void _setShowObj(Sprite _obj)
    {
        _m_iImage.sprite = _obj;
    }

    public void setTexture(WCGGSpriteIndex _spriteIndex)
    {
        if (null == _spriteIndex)
        {
            // A null index clears what is shown instead of loading, and the return keeps mainId
            // from being read off null.
            discardTexture();
            return;
        }
        _setTexture(_spriteIndex.mainId, _spriteIndex.subId);
    }

    public void gray()
    {
        // disGray undoes this through the matching WCGGameCommonInfo helper.
        WCGGameCommonInfo.grayImage(_m_iImage);
    }

    public void disGray()
    {
        WCGGameCommonInfo.disgrayImage(_m_iImage);
    }
}
