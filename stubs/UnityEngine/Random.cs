// Stand-in for the Unity engine (UnityEngine.dll): the engine's random numbers (xorshift128),
// seeded from the clock at start or by InitState.
using System;

namespace UnityEngine
{
    public sealed class Random
    {
        static uint _g_s0, _g_s1, _g_s2, _g_s3;
        static readonly object _g_lock = new object();

        static Random()
        {
            InitState(Environment.TickCount);
        }

        public static void InitState(int seed)
        {
            lock (_g_lock)
            {
                _g_s0 = (uint)seed;
                _g_s1 = _g_s0 * 1812433253u + 1u;
                _g_s2 = _g_s1 * 1812433253u + 1u;
                _g_s3 = _g_s2 * 1812433253u + 1u;
            }
        }

        static uint _next()
        {
            lock (_g_lock)
            {
                uint t = _g_s0 ^ (_g_s0 << 11);
                _g_s0 = _g_s1;
                _g_s1 = _g_s2;
                _g_s2 = _g_s3;
                _g_s3 = _g_s3 ^ (_g_s3 >> 19) ^ t ^ (t >> 8);
                return _g_s3;
            }
        }

        // A float from 0 to 1, both included.
        static float value { get { return (_next() & 0x7FFFFF) / 8388607f; } }

        // A float from min to max, both included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // An int from min (included) to max (excluded); with max below min, from max (excluded) to
        // min (included).
        public static int Range(int min, int max)
        {
            if (max == min)
                return min;
            if (max < min)
                return max + 1 + (int)(_next() % (uint)(min - max));
            return min + (int)(_next() % (uint)(max - min));
        }
    }
}
