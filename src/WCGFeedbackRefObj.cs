/*
 * Record keyed directly by a platform feedback category id.
 */
using System;
using GarvaFen;
using LitJson;

[Serializable]
public class WCGFeedbackRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId { get { return contactTypeId; } }
    public long contactTypeId;      // 聚合平台规定的反馈分类 v2.1
}
