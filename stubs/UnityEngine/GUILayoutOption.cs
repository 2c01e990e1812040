// Stand-in for the Unity engine (UnityEngine.dll): a size option of an immediate-mode GUI layout.
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
        internal readonly string _m_sKind;
        internal readonly float _m_fValue;

        internal GUILayoutOption(string _kind, float _value)
        {
            _m_sKind = _kind;
            _m_fValue = _value;
        }
    }
}
