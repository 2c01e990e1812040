using System.IO;
using System.Text;
using System.Text.Json;
using SharpCompress.Compressors.LZMA;
using SharpCompress.Crypto;
using UnityEngine;
using Xunit;

/// <summary>
/// The boot's resource update from the program's start against the server stand-in: the version
/// lists of the platform and game resources name newer bundles, the player confirms the download,
/// the patches are downloaded and unpacked into persistentDataPath and the boot goes on with the
/// patched bundles. The resource service versions a file by its write time, so a file put there
/// is newer than any shipped bundle.
/// </summary>
[Collection("EngineLoop")]
public class ResourceUpdateJobTests
{
    [Fact]
    public void BootDownloadsTheNewerBundlesAndUsesThem()
    {
        GameRun.play(_game =>
        {
            // The game language with one text changed, and the area windows as shipped.
            string resFolder = GameRun.newDataPath();
            _game.servers.world.settings.resFolder = resFolder;
            string sql = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "language/language.sql"))
                .Replace("('#*confirm', 'OK')", "('#*confirm', 'OK (patched)')");
            Assert.Contains("OK (patched)", sql);
            long size = _putPatch(resFolder, "game/android", "language/language.unity3d",
                "{ \"language\": { \"type\": \"UnityEngine.TextAsset\", \"text\": " + JsonSerializer.Serialize(sql) + " } }");
            size += _putPatch(resFolder, "plat/android", "gui/area_gui.unity3d",
                File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "gui/area_gui.unity3d")));

            // One question for both sets, with their total size.
            WCGPGUIWndMes_OneBtn mes = WCGSingleton<WCGPGUIWndMes_OneBtn>.instance;
            _game.runUntil(() => GameRun.isShown(mes.wnd), 60);
            StringBuilder sizeText = new StringBuilder();
            WCGCommon.appendFileSize(size, sizeText);
            Assert.Contains(sizeText.ToString(), mes.wnd.textLabel.text);
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "wcg_game/language/language.unity3d")));

            GameRun.tap(mes.wnd.btn);
            _game.runUntil(() => GameRun.isShown(WCGPGUIWndLoginWay.instance.wnd), 60);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "wcg_game/language/language.unity3d")));
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "wcg_area/gui/area_gui.unity3d")));
            Assert.Equal("OK (patched)", WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"));
        });
    }

    /// <summary>
    /// A relogin (here the settings' sign-out) checks the game resources again: one newer than
    /// those of the start is not downloaded; the player is asked to restart the game.
    /// </summary>
    [Fact]
    public void ReloginAsksForARestartWhenTheServerHasNewerResources()
    {
        GameRun.play(_game =>
        {
            string resFolder = GameRun.newDataPath();
            _game.servers.world.settings.resFolder = resFolder;
            _game.login("relogger");
            _putPatch(resFolder, "game/android", "language/language.unity3d",
                File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "language/language.unity3d")));

            _game.signOut();

            WCGPGUIWndMes_OneBtn mes = WCGSingleton<WCGPGUIWndMes_OneBtn>.instance;
            _game.runUntil(() => GameRun.isShown(mes.wnd), 60);
            Assert.Equal("New resources are available. Please restart the game.", mes.wnd.textLabel.text);
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "wcg_game/language/language.unity3d")));
        });
    }

    /// <summary>
    /// Puts the bundle (its file text) as a patch of the resource set into the resource service's
    /// folder; gives the size of the patch.
    /// </summary>
    static long _putPatch(string _resFolder, string _set, string _assetPath, string _bundle)
    {
        string file = Path.Combine(_resFolder, _set, _assetPath);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        byte[] archive = _sevenZip(Path.GetFileName(_assetPath), Encoding.UTF8.GetBytes(_bundle));
        File.WriteAllBytes(file, archive);
        return archive.Length;
    }

    /// <summary>
    /// A .7z archive of one file coded with LZMA, as the resource service keeps its patches.
    /// </summary>
    static byte[] _sevenZip(string _name, byte[] _data)
    {
        MemoryStream coded = new MemoryStream();
        byte[] properties;
        using (LzmaStream lzma = new LzmaStream(new LzmaEncoderProperties(), false, coded))
        {
            properties = lzma.Properties;
            lzma.Write(_data, 0, _data.Length);
        }
        byte[] packed = coded.ToArray();
        // The header: one packed stream, one folder of one LZMA coder, one file of that name.
        MemoryStream header = new MemoryStream();
        void number(long _value) { header.WriteByte(0xFF); header.Write(System.BitConverter.GetBytes(_value)); }
        header.Write(new byte[] { 0x01, 0x04, 0x06, 0x00, 0x01, 0x09 });
        number(packed.Length);
        header.Write(new byte[] { 0x00, 0x07, 0x0B, 0x01, 0x00, 0x01, 0x23, 0x03, 0x01, 0x01, 0x05 });
        header.Write(properties);
        header.WriteByte(0x0C);
        number(_data.Length);
        byte[] name = Encoding.Unicode.GetBytes(_name + "\0");
        header.Write(new byte[] { 0x00, 0x08, 0x00, 0x00, 0x05, 0x01, 0x11 });
        number(name.Length + 1);
        header.WriteByte(0x00);
        header.Write(name);
        header.Write(new byte[] { 0x00, 0x00 });
        byte[] headerBytes = header.ToArray();

        // The start header: where the header is, its size and checksum.
        MemoryStream start = new MemoryStream();
        start.Write(System.BitConverter.GetBytes((long)packed.Length));
        start.Write(System.BitConverter.GetBytes((long)headerBytes.Length));
        start.Write(System.BitConverter.GetBytes(Crc32Stream.Compute(headerBytes)));
        MemoryStream archive = new MemoryStream();
        archive.Write(new byte[] { (byte)'7', (byte)'z', 0xBC, 0xAF, 0x27, 0x1C, 0, 4 });
        archive.Write(System.BitConverter.GetBytes(Crc32Stream.Compute(start.ToArray())));
        archive.Write(start.ToArray());
        archive.Write(packed);
        archive.Write(headerBytes);
        return archive.ToArray();
    }
}
