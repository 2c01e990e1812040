using System;

namespace GarvaFen
{
    /// <summary>
    /// One asset bundle of a resource version list: its path, its version and the size of its
    /// patch file.
    /// </summary>
    [Serializable]
    public class ALAssetBundleVersionInfo
    {
        public string assetPath;
        public long versionNum;
        public long fileSize;
    }
}
