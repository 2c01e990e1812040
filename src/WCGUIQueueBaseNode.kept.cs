// A repeat kept out of the build (src/kept-out.txt): the copy that src/WCGUIQueueBaseNode.cs held, as it stood.
// The built copy is in src/WCGEnum.cs.
// It stays under KEPT_OUT, a symbol that nothing defines, so that tools compiling all of src/ skip it too.

#if KEPT_OUT
/// <summary>
/// PARENT nodes clear disabled or auto-remove nodes beneath them when added; ADDITION nodes stack
/// on top.
/// </summary>
public enum EWCGUIQueueNodeType{
    /// <summary>
    /// 父节点
    /// </summary>
    PARENT  = 0,
    /// <summary>
    /// 附加节点
    /// </summary>
    ADDITION,
}

public enum EWCGUIQueueStageType{
    NONE    = 0,
    MAIN    = 1,
}

/// <summary>
/// NONE means the node does not tie itself to a view, so quitToUIView does not pop it for a view
/// mismatch.
/// </summary>
public enum EWCGUIQueueUIViewType{
    NONE    = 0,
}
#endif
