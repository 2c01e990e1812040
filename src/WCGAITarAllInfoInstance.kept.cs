// A repeat kept out of the build (src/kept-out.txt): the copy that src/WCGAITarAllInfoInstance.cs held, as it stood.
// The built copy is in src/GameEnum.cs.
// It stays under KEPT_OUT, a symbol that nothing defines, so that tools compiling all of src/ skip it too.

#if KEPT_OUT
/// <summary>
/// Tells callers which kind of target info a wrapper holds.
/// </summary>
public enum EWCGTarInfoType
{
    ALL_INFO,   //完整目标信息
    REF,        //引用目标
    POS,        //目标坐标
}
#endif
