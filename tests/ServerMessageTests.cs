using System.Collections.Generic;
using Common;
using PelneVia;
using Xunit;
using ZALSALIO.p002_MatchOp;

/// <summary>
/// Server-to-client messages packed with makeFullPackage, as the server sends them, and read back
/// with readPackage after the two order bytes, as the client's dispatcher reads them.
/// </summary>
public class ServerMessageTests
{
    static ZALSALIO_CheckReadyPlayerInfo _player(long _uid, string _name, long _icon, bool _isReady)
    {
        ZALSALIO_CheckReadyPlayerInfo player = new ZALSALIO_CheckReadyPlayerInfo();
        player.setUid(_uid);
        player.setName(_name);
        player.setIcon(_icon);
        player.setIconBgk(_icon + 100);
        player.setIsReady(_isReady);
        return player;
    }

    [Fact]
    public void CheckReadyStateCarriesEachPlayersNestedInfoWithName()
    {
        ZALSALIO_002_081_RetQueryCheckReadyState sent = new ZALSALIO_002_081_RetQueryCheckReadyState();
        sent.setDungeonId(3002);
        sent.setRemainTimeMs(15000);
        sent.setPlayerList(new List<ZALSALIO_CheckReadyPlayerInfo> { _player(501, "龙骑士", 7, true), _player(502, "Ann", 9, false) });

        byte[] full = sent.makeFullPackage();
        Assert.Equal(sent.GetFullPackBufSize(), full.Length);
        ALProtocolBuf buf = new ALProtocolBuf(full);
        Assert.Equal((byte)2, buf.get());
        Assert.Equal((byte)81, buf.get());
        ZALSALIO_002_081_RetQueryCheckReadyState got = new ZALSALIO_002_081_RetQueryCheckReadyState();
        got.readPackage(buf);

        Assert.Equal(full.Length, buf.getCurPos());
        Assert.Equal(0, got.getErrCode());
        Assert.Equal(3002, got.getDungeonId());
        Assert.Equal(15000, got.getRemainTimeMs());
        List<ZALSALIO_CheckReadyPlayerInfo> players = got.getPlayerList();
        Assert.Equal(new long[] { 501, 502 }, players.ConvertAll(p => p.getUid()));
        Assert.Equal(new[] { "龙骑士", "Ann" }, players.ConvertAll(p => p.getName()));
        Assert.Equal(new long[] { 107, 109 }, players.ConvertAll(p => p.getIconBgk()));
        Assert.Equal(new[] { true, false }, players.ConvertAll(p => p.getIsReady()));
    }
}
