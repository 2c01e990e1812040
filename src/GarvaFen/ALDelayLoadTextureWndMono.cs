using UnityEngine;
using UnityEngine.UI;

namespace GarvaFen
{
    /// <summary>
    /// An image of a window that loads its texture only while the window shows (listed in the
    /// window mono's delayLoadTextureList). The subclass names the texture by its index; the
    /// texture goes to the RawImage on this object.
    /// </summary>
    public abstract class ALDelayLoadTextureWndMono : MonoBehaviour
    {
        public abstract ALBasicResIndexInfo indexInfo { get; }

        public void setTexture(Texture _texture)
        {
            RawImage curImage = GetComponent<RawImage>();
            if (null == curImage) return;

            curImage.texture = _texture;
        }
    }
}
