using System;
using System.IO;
using System.Text;
using System.Text.Json;
using SharpCompress.Compressors.LZMA;
using SharpCompress.Crypto;
using UnityEngine;
using Xunit;

/// <summary>
/// The boot's resource update from the program's start against the server stand-in: the remote
/// version lists name a newer bundle, the player confirms the download, the patch archive is
/// downloaded and unpacked into persistentDataPath and the boot goes on with the patched bundle.
/// </summary>
[Collection("EngineLoop")]
public class ResourceUpdateJobTests
{
    [Fact]
    public void BootDownloadsTheNewerLanguageBundleAndUsesIt()
    {
        GameRun.play(_game =>
        {
            // The game language with one text changed, as a newer bundle of the game resources.
            string resFolder = Path.Combine(Path.GetTempPath(), "wcg_res_" + Guid.NewGuid().ToString("N"));
            _game.servers.world.settings.resFolder = resFolder;
            string sql = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "language/language.sql"))
                .Replace("('#*confirm', 'OK')", "('#*confirm', 'OK (patched)')");
            string bundle = "{ \"language\": { \"type\": \"UnityEngine.TextAsset\", \"text\": " + JsonSerializer.Serialize(sql) + " } }";
            Directory.CreateDirectory(Path.Combine(resFolder, "game/android/language"));
            File.WriteAllBytes(Path.Combine(resFolder, "game/android/language/language.unity3d"),
                _sevenZip("language.unity3d", Encoding.UTF8.GetBytes(bundle)));

            Directory.CreateDirectory(Path.Combine(resFolder, "plat/android/gui"));
            File.WriteAllBytes(Path.Combine(resFolder, "plat/android/gui/area_gui.unity3d"),
                _sevenZip("area_gui.unity3d", File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, "gui/area_gui.unity3d"))));

            WCGPGUIWndMes_OneBtn mes = WCGSingleton<WCGPGUIWndMes_OneBtn>.instance;
            _game.runUntil(() => GameRun.isShown(mes.wnd), 60);
            Console.WriteLine("MES: " + mes.wnd.textLabel.text);
            GameRun.tap(mes.wnd.btn);
            _game.runUntil(() => GameRun.isShown(WCGPGUIWndLoginWay.instance.wnd), 60);

            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "wcg_game/language/language.unity3d")));
            Assert.Equal("OK (patched)", WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"));
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "wcg_area/gui/area_gui.unity3d")));
            _game.login("patched");
            GameRun.tap(WCGGGUIWndMainTopBar.instance.wnd.settingsBtn);
            _game.runUntil(() => WCGGGUIWndSettingsBasic.instance.isShow);
            _game.runFor(1);
            Console.WriteLine("VER: " + WCGPGUIWndVersion.instance.wnd.AssetsVersion.text + " | " + WCGPGUIWndVersion.instance.wnd.AreaPlatVersion.text + " | " + WCGPGUIWndVersion.instance.wnd.ServerVersion.text + " | " + WCGPGUIWndVersion.instance.isShow + " " + WCGGameResCore.instance.remoteVersionNum+ " " + WCGAreaResCore.instance.remoteVersionNum);
        });
    }

    // A .7z archive of one file, coded with LZMA, as the resource service keeps its patches.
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
        Action<long> number = _value => { header.WriteByte(0xFF); header.Write(BitConverter.GetBytes(_value)); };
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

        MemoryStream start = new MemoryStream();
        start.Write(BitConverter.GetBytes((long)packed.Length));
        start.Write(BitConverter.GetBytes((long)headerBytes.Length));
        start.Write(BitConverter.GetBytes(Crc32Stream.Compute(headerBytes)));
        MemoryStream archive = new MemoryStream();
        archive.Write(new byte[] { (byte)'7', (byte)'z', 0xBC, 0xAF, 0x27, 0x1C, 0, 4 });
        archive.Write(BitConverter.GetBytes(Crc32Stream.Compute(start.ToArray())));
        archive.Write(start.ToArray());
        archive.Write(packed);
        archive.Write(headerBytes);
        return archive.ToArray();
    }
}
