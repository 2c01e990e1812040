using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// Game data and managers the jobs rest on: the login token kept for the next start, the XML
/// reading of the AI and auto battle configs, the stars of a PVE battle, the window message
/// board, and the RSA encryption of the PHP login data.
/// </summary>
[Collection("EngineLoop")]
public class GameDataTests
{
    static string _newDataPath()
    {
        string path = Path.Combine(Path.GetTempPath(), "wcg_data_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(path);
        return path;
    }

    [Fact]
    public void LoginTokenIsReadBackOnTheNextStartUntilCleared()
    {
        EngineLoop.reset(_newDataPath());
        WCGLoginTokenSetting saved = new WCGLoginTokenSetting("test_login_token");
        saved.init();
        saved.SaveLoginToken("10086", "tok|en");

        WCGLoginTokenSetting nextStart = new WCGLoginTokenSetting("test_login_token");
        nextStart.init();
        Assert.Equal("10086", nextStart.GetLoginUID());
        Assert.Equal("tok|en", nextStart.GetLoginToken());

        // A failed login clears it, so the following start shows the manual login.
        nextStart.ClearSettinInfo();
        WCGLoginTokenSetting afterFail = new WCGLoginTokenSetting("test_login_token");
        afterFail.init();
        Assert.Equal(string.Empty, afterFail.GetLoginUID());
        Assert.Equal(string.Empty, afterFail.GetLoginToken());
    }

    class AINode
    {
        public string cond;
        public List<AINode> children = new List<AINode>();
    }

    [Fact]
    public void XmlConfigGivesAttributesThenKnownChildNodes()
    {
        List<string> order = new List<string>();
        AINode root = new AINode();
        XMLCommonFunc.readXML("<ai cond=\"hp_low\"><ai_n cond=\"near\"/><unknown/><ai_n/></ai>", root,
            (AINode _obj, System.Xml.XmlNode _node, string _name) =>
            {
                if (_name != "ai_n")
                    return false;
                order.Add("node");
                AINode child = new AINode();
                XMLCommonFunc.readXML(_node, child, null, (AINode _c, string _n, string _v) => { _c.cond = _v; });
                _obj.children.Add(child);
                return true;
            },
            (AINode _obj, string _name, string _value) => { order.Add("attr"); _obj.cond = _value; });

        Assert.Equal(new[] { "attr", "node", "node" }, order);
        Assert.Equal("hp_low", root.cond);
        Assert.Equal("near", root.children[0].cond);
        Assert.Null(root.children[1].cond);
    }

    [Fact]
    public void PveStarCountsEachGoalOnceUntilTheNextBattle()
    {
        BattlePVEStarMgr stars = new BattlePVEStarMgr();
        stars.init();
        List<int> told = new List<int>();
        stars.onPveTaskAddStarAction += told.Add;

        stars.addStar(2);
        stars.addStar(0);
        stars.addStar(2);
        Assert.Equal(2, stars.starNum);
        Assert.Equal(new[] { 2, 0 }, told);
        Assert.Contains(0, stars.taskStarIndexList);

        stars.init();
        Assert.Equal(0, stars.starNum);
    }

    [Fact]
    public void WindowMessageReachesHandlersOfEitherAccessUntilUnregistered()
    {
        List<string> got = new List<string>();
        BroadcastCallBack byName = (object[] _objs) => got.Add("name:" + _objs.Length);
        BroadcastCallBack bySingleton = (object[] _objs) => got.Add("singleton:" + _objs.Length);
        WinMsg.RegisterMsg(WinMsgType.ON_REFRESH_CP, byName);
        WCGSingleton<WinMsg>.instance.BaseRegisterMsg(WinMsgType.ON_REFRESH_CP, bySingleton);
        try
        {
            WCGSingleton<WinMsg>.instance.BaseSendMsg(WinMsgType.ON_REFRESH_CP);
            WinMsg.UnregisterMsg(WinMsgType.ON_REFRESH_CP, byName);
            WinMsg.SendMsg(WinMsgType.ON_REFRESH_CP, 1, 2);
        }
        finally
        {
            WinMsg.UnregisterMsg(WinMsgType.ON_REFRESH_CP, byName);
            WinMsg.UnregisterMsg(WinMsgType.ON_REFRESH_CP, bySingleton);
        }

        Assert.Equal(new[] { "name:0", "singleton:0", "singleton:2" }, got);
    }

    [Fact]
    public void LoginDataLongerThanOneRsaBlockDecryptsWithTheServiceKey()
    {
        using (RSA service = RSA.Create(1024))
        {
            string data = new string('x', 300) + "{\"uid\":\"10086\"}";
            string[] publicKeys = { service.ToXmlString(false), service.ExportSubjectPublicKeyInfoPem() };
            foreach (string publicKey in publicKeys)
            {
                byte[] encrypted = Convert.FromBase64String(new WCGPHPAccessToolByRSACryptoService(string.Empty, publicKey).encrypt(data));

                // 1024-bit blocks: 117 bytes of data each, 128 bytes encrypted.
                Assert.Equal(3 * 128, encrypted.Length);
                MemoryStream plain = new MemoryStream();
                for (int offset = 0; offset < encrypted.Length; offset += 128)
                {
                    byte[] block = new byte[128];
                    Buffer.BlockCopy(encrypted, offset, block, 0, 128);
                    byte[] part = service.Decrypt(block, RSAEncryptionPadding.Pkcs1);
                    plain.Write(part, 0, part.Length);
                }
                Assert.Equal(data, Encoding.UTF8.GetString(plain.ToArray()));
            }
        }
    }
}
