using System;

namespace GarvaFen
{
    /// <summary>
    /// The index of one resource object: the main id picks the asset bundle, the sub id the object
    /// in it (each index type makes its own path and name from them).
    /// </summary>
    [Serializable]
    public abstract class ALBasicResIndexInfo
    {
        public int mainId;
        public int subId;
    }
}
