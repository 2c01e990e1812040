using System;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// Common helpers: object release, id merging, enum counts and time tags (milliseconds or
    /// seconds since 1970-01-01 UTC).
    /// </summary>
    public class ALCommon
    {
        private static readonly DateTime _g_dtEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Destroys the object; a null object is ignored.
        /// </summary>
        public static void releaseGameObj(GameObject _go)
        {
            if (null == _go)
            {
                return;
            }
            UnityEngine.Object.Destroy(_go);
        }

        /// <summary>
        /// Destroys the game object the component sits on.
        /// </summary>
        public static void releaseGameObj(Component _component)
        {
            if (null == _component)
            {
                return;
            }
            releaseGameObj(_component.gameObject);
        }

        /// <summary>
        /// One key for a pair of ids: the main id in the high 32 bits, the sub id in the low ones.
        /// </summary>
        public static long mergeInt(int _mainId, int _subId)
        {
            return ((long)_mainId << 32) | (uint)_subId;
        }

        public static int getEnumCount(Type _enumType)
        {
            return Enum.GetValues(_enumType).Length;
        }

        public static long getNowTimeMill()
        {
            return (long)(DateTime.UtcNow - _g_dtEpoch).TotalMilliseconds;
        }

        public static long getNowTimeSec()
        {
            return (long)(DateTime.UtcNow - _g_dtEpoch).TotalSeconds;
        }

        /// <summary>
        /// The UTC time of a millisecond time tag.
        /// </summary>
        public static DateTime getDateTimeByTimeTag(long _timeTag)
        {
            return _g_dtEpoch.AddMilliseconds(_timeTag);
        }
    }
}
