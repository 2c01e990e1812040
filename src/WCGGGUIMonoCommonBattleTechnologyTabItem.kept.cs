// A repeat kept out of the build (src/kept-out.txt): the copy that src/WCGGGUIMonoCommonBattleTechnologyTabItem.cs held, as it stood.
// The built copy is in src/WCGEnum.cs.
// It stays under KEPT_OUT, a symbol that nothing defines, so that tools compiling all of src/ skip it too.

#if KEPT_OUT
/// <summary>
/// None and Max bound the real values, so loops over the tabs can run from Self up to but not
/// including Max.
/// </summary>
public enum EWCGTechnologyTabType
{
    None,

    Self,                           // 自己的驻地

    Left,                           // 左侧驻地

    Middle,                         // 中间驻地

    Right,                          // 右侧驻地    

    Max,
}
#endif
