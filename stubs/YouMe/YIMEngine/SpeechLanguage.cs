// Stand-in for YouMe's IM SDK (YIMEngine.SpeechLanguage): the language speech is turned into text
// in.
namespace YIMEngine
{
    public enum SpeechLanguage
    {
        SPEECHLANG_MANDARIN = 0,
        SPEECHLANG_ENGLISH = 1,
        SPEECHLANG_TRADITIONAL = 2,
    }
}
