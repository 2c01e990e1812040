// A repeat kept out of the build (src/kept-out.txt): the copy that src/WCGEnum.cs held, as it stood.
// The built copy is in src/WCGGGUIWndVoiceInputProgress.cs.
// It stays under KEPT_OUT, a symbol that nothing defines, so that tools compiling all of src/ skip it too.

#if KEPT_OUT
public enum EWCGVoiceInputUIView
{
    NONE,           //无
    COUNTDOWN,      //倒计时UI
    CANCEL_TIP,     //撤销提示UI
}
#endif
