// A repeat kept out of the build (src/kept-out.txt): the copy that src/ABVariableMgr.cs held, as it stood.
// The built copy is in src/EWCGABVariableCalType.cs.
// It stays under KEPT_OUT, a symbol that nothing defines, so that tools compiling all of src/ skip it too.

#if KEPT_OUT
public enum EWCGABVariableCalType
{
    NONE,
    ADD,
    SUB,
    MUL,
    DIV,
    MAX,
    MIN,
}
#endif
