// Stand-in for the Unity engine (UnityEngine.dll): shaders. Nothing is drawn.
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        // Unity compiles every shader variant ahead of use; there is no GPU here.
        public static void WarmupAllShaders()
        {
        }
    }
}
