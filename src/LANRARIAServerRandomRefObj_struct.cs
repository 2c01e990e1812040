/*
 * Declares serializable replacement records: each subclass pairs the inherited ref_id with one
 * replacement id, for an effect, a sound or an actor skin. The base class is abstract, so only its
 * three subclasses can be created.
 */
using System;
using UnityEngine;

    [Serializable]
    /// <summary>
    /// 替换技能id
    /// </summary>
    public abstract class LANRARIABaseReplaceInfo
    {
        public long ref_id;
    }

    [Serializable]
    /// <summary>
    /// 替换特效Id
    /// </summary>
    public class LANRARIASfxIDReplaceInfo : LANRARIABaseReplaceInfo
    {
        public long replace_sfx_id;
    }

    [Serializable]
    /// <summary>
    /// 替换音效Id
    /// </summary>
    public class LANRARIAAudioIDReplaceInfo : LANRARIABaseReplaceInfo
    {
        public long replace_audio_id;
    }

    [Serializable]
    /// <summary>
    /// 替换皮肤Id
    /// </summary>
    public class LANRARIAActorSkinReplaceInfo : LANRARIABaseReplaceInfo
    {
        public long replace_skin_id;
    }
