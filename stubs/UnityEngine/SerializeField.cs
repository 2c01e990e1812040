// Stand-in for the Unity engine (UnityEngine.dll): marks a non-public field as serialized (it is
// copied by Instantiate and can be filled from a view file).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
