// Stand-in for the Unity engine (UnityEngine.dll): a material. Nothing is drawn; it holds the
// shader values set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> _m_dFloats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> _m_dTextures = new Dictionary<string, Texture>();

        public void SetFloat(string name, float value) { _m_dFloats[name] = value; }

        public void SetTexture(string name, Texture value) { _m_dTextures[name] = value; }

        internal override Object _cloneAsset()
        {
            Material c = new Material();
            c.name = name + "(Clone)";
            foreach (KeyValuePair<string, float> kv in _m_dFloats)
                c._m_dFloats[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Texture> kv in _m_dTextures)
                c._m_dTextures[kv.Key] = kv.Value;
            return c;
        }
    }
}
