// Stand-in for the Unity engine (UnityEngine.dll): a Java object reached through JNI on Android.
// There is no Java VM here: a call is logged, naming the object it would go to.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string _m_sDescription;

        internal AndroidJavaObject(string _description)
        {
            _m_sDescription = _description;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject " + _m_sDescription + "." + methodName + "(" + string.Join(", ", args) + "): no Java VM here");
        }

        public void Dispose()
        {
        }
    }
}
