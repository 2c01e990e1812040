/*
 * Serializable analysis UI entries, each pairing an enum key with a text, a slider and a showSlid
 * flag through the generic base WCGGGUIMonoAnalysisUIItem<T>. It also defines the operation
 * analysis row that lists OperationDataWithType entries.
 */
using GarvaFen;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class ResourceAnalysisItemData : WCGGGUIMonoAnalysisUIItem<EWCGResouceType>
{
}

[System.Serializable]
public class OperationDataWithType : WCGGGUIMonoAnalysisUIItem<EWCGOperationDataAnalysisType>
{
}

[System.Serializable]
public class ActorDataItem : WCGGGUIMonoAnalysisUIItem<EWCGActorDataAnalysisType>
{
}

/// <summary>
/// Uses the same key type as ActorDataItem, with an added actor type for each entry.
/// </summary>
[System.Serializable]
public class SumDataItem : WCGGGUIMonoAnalysisUIItem<EWCGActorDataAnalysisType>
{
    public EWCGActorType actorType;
}

/// <summary>
/// Abstract and generic, so each concrete entry class above fixes T to one enum, and lists of them
/// can be serialized in scene objects.
/// </summary>
[System.Serializable]
public abstract class WCGGGUIMonoAnalysisUIItem<T>
{
    public T type;
    public Text itemInfoText;
    public Slider sld;
    public bool showSlid;
}

public class WCGGGUIMonoCommonOperationAnalysisItem : WCGGGUIMonoCommonAnalysisItem
{
    public List<OperationDataWithType> operationDataTextList;
}
