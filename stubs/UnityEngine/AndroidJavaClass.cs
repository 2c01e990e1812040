// Stand-in for the Unity engine (UnityEngine.dll): a Java class reached through JNI on Android.
// The app's Java classes (the Unity player's and the game's own Android code) are the .NET classes
// of the same full name, found in the loaded assemblies or in PlatformSDK.dll, the stand-in of the
// app's Java side (stubs/PlatformSDK), as the player finds them in the APK. With no such class the
// calls are only logged (AndroidJavaObject).
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        const string _JAVA_SIDE_ASSEMBLY = "PlatformSDK";

        readonly Type _m_tClass;

        public AndroidJavaClass(string className) : base(className)
        {
            _m_tClass = _findClass(className);
        }

        // A public static field (or property) of the class; an object field comes as an
        // AndroidJavaObject (null when the field holds none).
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            bool isObject = typeof(AndroidJavaObject).IsAssignableFrom(typeof(FieldType));
            if (null == _m_tClass)
            {
                if (isObject)
                    return (FieldType)(object)new AndroidJavaObject(_m_sDescription + "." + fieldName);
                Debug.LogError("AndroidJavaClass " + _m_sDescription + "." + fieldName + ": no Java VM here");
                return default(FieldType);
            }
            object value;
            FieldInfo fi = _m_tClass.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
            PropertyInfo pi = _m_tClass.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Static);
            if (null != fi)
                value = fi.GetValue(null);
            else if (null != pi)
                value = pi.GetValue(null);
            else
            {
                Debug.LogError("AndroidJavaClass " + _m_sDescription + ": no static field " + fieldName);
                return default(FieldType);
            }
            if (isObject)
                return null == value ? default(FieldType) : (FieldType)(object)new AndroidJavaObject(_m_sDescription + "." + fieldName, value);
            return (FieldType)value;
        }

        static Type _findClass(string _className)
        {
            Type t = _search(_className);
            if (null != t)
                return t;
            try
            {
                Assembly.Load(new AssemblyName(_JAVA_SIDE_ASSEMBLY));
            }
            catch (System.IO.FileNotFoundException)
            {
                return null;
            }
            return _search(_className);
        }

        static Type _search(string _className)
        {
            // the engine's own load context: the game loaded beside this engine, not another copy
            foreach (Assembly a in System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(AndroidJavaClass).Assembly).Assemblies)
            {
                Type t = a.GetType(_className, false);
                if (null != t)
                    return t;
            }
            return null;
        }
    }
}
