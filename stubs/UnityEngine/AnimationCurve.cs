// Stand-in for the Unity engine (UnityEngine.dll): a curve through keys (time, value, in and out
// tangents), evaluated with Hermite interpolation between keys and clamped outside them.
using System;

namespace UnityEngine
{
    [Serializable]
    public class AnimationCurve
    {
        [Serializable]
        internal struct Key
        {
            public float time;
            public float value;
            public float inTangent;
            public float outTangent;
        }

        [SerializeField] internal Key[] m_Keys = new Key[0];

        public float Evaluate(float time)
        {
            Key[] k = m_Keys;
            if (null == k || k.Length == 0)
                return 0f;
            if (time <= k[0].time)
                return k[0].value;
            if (time >= k[k.Length - 1].time)
                return k[k.Length - 1].value;
            int i = 0;
            while (time > k[i + 1].time)
                i++;
            Key a = k[i], b = k[i + 1];
            float dt = b.time - a.time;
            float t = (time - a.time) / dt;
            float t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * a.outTangent * dt
                 + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * b.inTangent * dt;
        }
    }
}
