using UnityEngine;
using Xunit;

/// <summary>
/// The language strings: WCGLanguageSqlite loads the shipped database (assets/language) from its
/// bundle and reads the strings of the current language.
/// </summary>
[Collection("EngineLoop")]
public class LanguageTests
{
    static void _initGameLanguage()
    {
        GameRun.startMain();
        bool done = false;
        WCGLanguageSqlite.instance.initDB(() => done = true);
        for (int i = 0; i < 10 && !done; i++)
        {
            EngineLoop.runFrame(0.02f);
        }
        Assert.True(done);
    }

    [Fact]
    public void StringIsReadFromTheShippedLanguageData()
    {
        _initGameLanguage();

        Assert.Equal("Please turn on the speaker before turning on the microphone.",
            WCGLanguageSqlite.instance.GetLanguage("#*donotopenmicbspeakerisoff"));
        // The library is the one the game's texts are translated by.
        Assert.Equal("OK", WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"));
    }
}
