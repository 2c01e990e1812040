/*
 * Sub-prefab location fields plus the id of a remote effect.
 */
using System;

[Serializable]
public class WCGGGUIRemoteEffectPrefabInfo : WCGGGUISubPrefabInfo
{
    public long remoteEffectId;
}
