/*
 * Shows game textures on a window's RawImage, as WCGGuiWndSprite does sprites. setTexture hands
 * main and sub ids to the base class's _setTexture, either from a WCGGTextureIndex or given
 * directly. _objCore names WCGGTextureResCore, and _setShowObj puts the Texture on the RawImage.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A RawImage of a window showing a game texture (WCGGTextureIndex) from the game resources.
/// </summary>
public class WCGGuiWndTexture : _ATWCGGuiWndResObj<Texture>
{
    private RawImage _m_riImage;

    public WCGGuiWndTexture(RawImage _image) : base(_image)
    {
        _m_riImage = _image;
    }

    protected override _ATALObjCore<Texture> _objCore { get { return WCGGTextureResCore.instance; } }

    protected override void _setShowObj(Texture _obj)
    {
        _m_riImage.texture = _obj;
    }

    public void setTexture(WCGGTextureIndex _texIndex)
    {
        if (null == _texIndex)
        {
            // A null index clears the shown texture instead of loading one.
            discardTexture();
            return;
        }
        _setTexture(_texIndex.mainId, _texIndex.subId);
    }

    public void setTexture(int _mainId, int _subId)
    {
        _setTexture(_mainId, _subId);
    }
}
