using System.Collections.Generic;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// A table stored as a ScriptableObject in an asset bundle: its rows, each with its ref id.
    /// </summary>
    public class _TALSOBasicRefSet<T> : ScriptableObject where T : _IALBasicRefObj
    {
        public List<T> refList = new List<T>();
    }
}
