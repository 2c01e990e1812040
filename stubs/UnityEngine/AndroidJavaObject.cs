// Stand-in for the Unity engine (UnityEngine.dll): a Java object reached through JNI on Android.
// There is no Java VM here: the app's Java side is .NET code standing in for it (see
// AndroidJavaClass). A call goes to the public method of that name of the object standing for
// the Java one; a call on an object that nothing stands for is logged, naming the object.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string _m_sDescription;
        internal readonly object _m_tObject;

        internal AndroidJavaObject(string _description) : this(_description, null)
        {
        }

        internal AndroidJavaObject(string _description, object _object)
        {
            _m_sDescription = _description;
            _m_tObject = _object;
        }

        public void Call(string methodName, params object[] args)
        {
            if (null == _m_tObject)
            {
                Debug.Log("AndroidJavaObject " + _m_sDescription + "." + methodName + "(" + string.Join(", ", args) + "): no Java VM here");
                return;
            }
            foreach (MethodInfo mi in _m_tObject.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (mi.Name != methodName || mi.GetParameters().Length != args.Length)
                    continue;
                try
                {
                    mi.Invoke(_m_tObject, args);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
                }
                return;
            }
            Debug.LogError("AndroidJavaObject " + _m_sDescription + ": no method " + methodName + " taking " + args.Length + " arguments");
        }

        public void Dispose()
        {
        }
    }
}
