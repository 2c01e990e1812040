using UnityEngine;

/// <summary>
/// Pairs an event type with its notice template and the parent that holds its cached notices.
/// </summary>
[System.Serializable]
public class WCGGGUIMonoHyperLinkItem
{
    public EWCGEventType eventType;
    public WCGGGUIMonoBattleHyperLinkItem battleHyperMono;
    public Transform CacheParent;
}
