// Stand-in for the Unity engine (UnityEngine.dll): the base of every engine object.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }
}
