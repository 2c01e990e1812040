// A repeat kept out of the build (src/kept-out.txt): the copy that src/WCGDebug.cs held, as it stood.
// The built copy is in src/IDebug.cs.
// It stays under KEPT_OUT, a symbol that nothing defines, so that tools compiling all of src/ skip it too.

#if KEPT_OUT
public interface IDebug
{
    string debugName { get; }
    void OnGUI();
}
#endif
