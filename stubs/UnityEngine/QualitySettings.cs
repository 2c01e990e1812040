// Stand-in for the Unity engine (UnityEngine.dll): rendering quality settings. Nothing is drawn;
// the values set are held.
namespace UnityEngine
{
    /// <summary>
    /// Each property only stores its value, and reads its type's default before any set; each enum
    /// here names one member, where Unity's name several.
    /// </summary>
    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
        public static AnisotropicFiltering anisotropicFiltering { get; set; }
        public static ShadowResolution shadowResolution { get; set; }
        public static ShadowProjection shadowProjection { get; set; }
        public static ShadowQuality shadows { get; set; }
        public static int shadowCascades { get; set; }
        public static float shadowDistance { get; set; }
        public static BlendWeights blendWeights { get; set; }
        public static int vSyncCount { get; set; }
        public static int maximumLODLevel { get; set; }
    }

    public enum AnisotropicFiltering
    {
        Disable = 0
    }

    public enum ShadowResolution
    {
        Medium = 1
    }

    public enum ShadowProjection
    {
        CloseFit = 0
    }

    public enum ShadowQuality
    {
        HardOnly = 1
    }

    public enum BlendWeights
    {
        TwoBones = 2
    }
}
