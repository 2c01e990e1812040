/*
 * Describes out-of-combat tutorial edges. Each edge record links a start node to an end node and
 * carries the tutorial window to show. A node is identified by its stage, scene and view enum
 * values. WCGTutorialNodeID gives value equality and hashing over those three fields, and readNode
 * builds a node from 'stage:scene:view' text. The ref set names the bundle path and object name
 * for the edge table.
 */
using System;
using UnityEngine;
using GarvaFen;

[Serializable]
public class WCGTutorialNodeID
{
    public EWCGUIStageType eStageType;  // 阶段类型
    public EWCGUISceneType eSceneType;  // 场景类型
    public EWCGUIViewType eViewType;    // 界面类型

    public WCGTutorialNodeID(){}

    public WCGTutorialNodeID(EWCGUIStageType _stageType, EWCGUISceneType _sceneType, EWCGUIViewType _viewType)
    {
        this.eStageType = _stageType;
        this.eSceneType = _sceneType;
        this.eViewType = _viewType;
    }

    // operator ==
    public static bool operator ==(WCGTutorialNodeID a, WCGTutorialNodeID b)
    {
        // The same reference, including both null, counts as equal; after that, a single null
        // counts as unequal. The casts to object keep these null checks from recursing into this
        // operator.
        if (object.ReferenceEquals(a, b))
            return true;

        if (((object)a == null) || ((object)b == null))
            return false;

        if (a.eStageType != b.eStageType)
            return false;
        if (a.eSceneType != b.eSceneType)
            return false;
        if (a.eViewType != b.eViewType)
            return false;

        return true;
    }

    // operator !=
    public static bool operator !=(WCGTutorialNodeID a, WCGTutorialNodeID b)
    {
        return !(a == b);
    }

    /// <summary>
    /// Compares the same three fields as the operator, so Equals and == agree for non-null values.
    /// A null or other-typed argument gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is WCGTutorialNodeID)
        {
            WCGTutorialNodeID temp = obj as WCGTutorialNodeID;
            if (temp.eStageType != this.eStageType)
                return false;
            if (temp.eSceneType != this.eSceneType)
                return false;
            if (temp.eViewType != this.eViewType)
                return false;

            return true;
        }
        return false;
    }

    public override int GetHashCode()
    {
        // XOR of the three enum hashes. This stays consistent with Equals, since equal nodes have
        // equal fields and so equal hashes.
        return this.eStageType.GetHashCode() ^ this.eSceneType.GetHashCode() ^ this.eViewType.GetHashCode();
    }

    public override string ToString()
    {
        return string.Format("stage: {0},  scene： {1},  view :  {2}", this.eStageType, this.eSceneType, this.eViewType);
    }

    // 创建节点对象
    static public WCGTutorialNodeID readNode(string _str)
    {
        // Needs at least three ':'-separated fields, and extra fields are ignored. A null string
        // throws here, because Split is outside the try. Names match case-insensitively, and any
        // enum parse failure returns null instead of throwing.
        string[] src = _str.Split(':');
        if (src.Length < 3)
            return null;

        try
        {
            return new WCGTutorialNodeID
            {
                eStageType = (EWCGUIStageType)Enum.Parse(typeof(EWCGUIStageType), src[0], true),
                eSceneType = (EWCGUISceneType)Enum.Parse(typeof(EWCGUISceneType), src[1], true),
                eViewType = (EWCGUIViewType)Enum.Parse(typeof(EWCGUIViewType), src[2], true),
            };
        }
        catch (Exception)
        {
            return null;
        }
    }
}

// 战外教程边
[Serializable]
public class WCGTutoriaEdgeRef : _IALBasicRefObj
{
    // 先列表区
    public long id;                                 // ID
   
    // 后列表区
    public WCGTutorialNodeID start_node_id;        // 来源节点ID
    public WCGTutorialNodeID end_node_id;          // 去向节点ID

    // 教程窗口配置
    public WCGBattleTutorialLevelInfo tutorial_info;

    public long _refId
    {
        get { return id; }
    }
}

public class WCGSOOCTutorialEdgeRefSet : _TALSOBasicRefSet<WCGTutoriaEdgeRef>
{
    //	固定
    static public string assetPath
    {
        // Every ref set in these files uses this bundle path, so objName 'tutorial_edge' is what
        // tells this table apart.
        get { return "refdata/game_refdata.unity3d"; }
    }

    //	固定
    static public string objName
    {
        get { return "tutorial_edge"; }
    }
}
