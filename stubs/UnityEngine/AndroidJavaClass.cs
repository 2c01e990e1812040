// Stand-in for the Unity engine (UnityEngine.dll): a Java class reached through JNI on Android
// (no Java VM here; see AndroidJavaObject).
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        // A static field: an object field is a handle naming the class and field; there is no
        // value of another type to read.
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(FieldType)))
                return (FieldType)(object)new AndroidJavaObject(_m_sDescription + "." + fieldName);
            Debug.LogError("AndroidJavaClass " + _m_sDescription + "." + fieldName + ": no Java VM here");
            return default(FieldType);
        }
    }
}
