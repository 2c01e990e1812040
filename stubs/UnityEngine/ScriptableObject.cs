// Stand-in for the Unity engine (UnityEngine.dll): a data asset. One from an asset bundle has the
// field values its view file gives.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)SerializedMembers.create(type);
            SerializedMembers.initDefaults(so);
            so.name = "";
            return so;
        }

        internal override Object _cloneAsset()
        {
            ScriptableObject c = CreateInstance(GetType());
            ObjectCloner.copyFields(this, c, new Dictionary<Object, Object>());
            c.name = name + "(Clone)";
            return c;
        }
    }
}
