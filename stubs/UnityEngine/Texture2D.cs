// Stand-in for the Unity engine (UnityEngine.dll): a 2D texture holding its pixels (bottom row
// first). The screen is never drawn, so ReadPixels reads black.
using System;

namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        [SerializeField] Color32[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color32[Math.Max(0, width * height)];
            // A new texture is grey, as in Unity.
            Color32 grey = new Color32(205, 205, 205, 205);
            for (int i = 0; i < m_Pixels.Length; i++)
                m_Pixels[i] = grey;
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height)
                return;
            m_Pixels[y * m_Width + x] = color;
        }

        // Outside the texture, the nearest edge pixel (clamp) or the wrapped one (repeat).
        public Color GetPixel(int x, int y)
        {
            if (m_Width == 0 || m_Height == 0)
                return Color.clear;
            if (wrapMode == TextureWrapMode.Clamp)
            {
                x = Mathf.Clamp(x, 0, m_Width - 1);
                y = Mathf.Clamp(y, 0, m_Height - 1);
            }
            else
            {
                x = ((x % m_Width) + m_Width) % m_Width;
                y = ((y % m_Height) + m_Height) % m_Height;
            }
            return m_Pixels[y * m_Width + x];
        }

        // Uploads to the GPU in Unity; there is none here.
        public void Apply()
        {
        }

        // Copies the screen region into the texture at (destX, destY). Nothing is ever drawn on
        // the screen here, so the pixels read are opaque black.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            Color black = Color.black;
            int w = (int)source.width, h = (int)source.height;
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    SetPixel(destX + x, destY + y, black);
        }

        public byte[] EncodeToJPG(int quality)
        {
            return JpegEncoder.encode(m_Pixels, m_Width, m_Height, quality);
        }

        internal override Object _cloneAsset()
        {
            Texture2D c = (Texture2D)base._cloneAsset();
            c.m_Pixels = (Color32[])m_Pixels.Clone();
            return c;
        }
    }
}
