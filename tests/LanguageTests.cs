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

    [Fact]
    public void LanguageChangeReadsTheOtherColumnAndMissingTextReadsAsKey()
    {
        _initGameLanguage();
        try
        {
            Assert.Equal("Cancel", WCGLanguageSqlite.instance.GetLanguage("#*cancel"));
            WCGGameSetting.instance.setCurrentLanguage(EWCGLanguage.ZH_CN);
            WCGLanguageSqlite.instance.clearLanguageMap();

            Assert.Equal("请先关闭麦克风，再关闭扬声器", WCGLanguageSqlite.instance.GetLanguage("#*donotcloseSpeakerbmicison"));
            Assert.Equal("#*cancel", WCGLanguageSqlite.instance.GetLanguage("#*cancel"));
            Assert.Equal("#*no_such_key", WCGLanguageSqlite.instance.GetLanguage("#*no_such_key"));
        }
        finally
        {
            WCGGameSetting.instance.setCurrentLanguage(EWCGLanguage.EN_US);
            WCGLanguageSqlite.instance.clearLanguageMap();
        }
    }
}
