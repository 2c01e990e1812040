using Common;
using OBLANOR.p003_NormalOp;
using OBLANOR.p014_GuildOp;
using PelneVia;
using Xunit;

/// <summary>
/// Client-to-server messages as the game's writers build them, packed with makeFullPackage and read
/// back with readPackage after the two order bytes, as the server reads them.
/// </summary>
public class ClientMessageTests
{
    static ALProtocolBuf _bodyOf(_IALProtocolStructure _msg, byte[] _full)
    {
        Assert.Equal(_msg.GetFullPackBufSize(), _full.Length);
        ALProtocolBuf buf = new ALProtocolBuf(_full);
        Assert.Equal(_msg.getMainOrder(), buf.get());
        Assert.Equal(_msg.getSubOrder(), buf.get());
        return buf;
    }

    [Fact]
    public void SaveLineupCarriesTheNestedLineupWithBothCardLists()
    {
        Common_Lineup lineup = new Common_Lineup();
        lineup.setRaceId(3);
        lineup.setCityLvl(1);
        Common_ActorInfo soldier = new Common_ActorInfo();
        soldier.setActorId(1001);
        soldier.setLvl(4);
        soldier.setActorExInfo(new byte[] { 7, 8, 9 });
        lineup.addActorList(soldier);
        Common_ActorInfo tower = new Common_ActorInfo();
        tower.setActorId(1002);
        tower.setLvl(1);
        lineup.addActorList(tower);
        Common_ActorInfo hero = new Common_ActorInfo();
        hero.setActorId(2001);
        hero.setLvl(6);
        hero.setSkin_id(77);
        lineup.addHeroActorList(hero);

        OBLANOR_003_020_ReqSaveLineup sent = WCGGSWriter_003_PlayerOp.make_003_020_ReqSaveLineup(42, lineup);
        ALProtocolBuf buf = _bodyOf(sent, sent.makeFullPackage());
        OBLANOR_003_020_ReqSaveLineup got = new OBLANOR_003_020_ReqSaveLineup();
        got.readPackage(buf);

        Assert.Equal(buf.getBuf().Length, buf.getCurPos());
        Assert.Equal(42, got.getTeamConfigID());
        Assert.Equal(3, got.getLineup().getRaceId());
        Assert.Equal(1, got.getLineup().getCityLvl());
        Assert.Equal(new long[] { 1001, 1002 }, got.getLineup().getActorList().ConvertAll(a => a.getActorId()));
        Assert.Equal(new byte[] { 7, 8, 9 }, got.getLineup().getActorList()[0].getActorExInfo());
        Assert.Equal(4, got.getLineup().getActorList()[0].getLvl());
        Assert.Single(got.getLineup().getHeroActorList());
        Assert.Equal(2001, got.getLineup().getHeroActorList()[0].getActorId());
        Assert.Equal(77, got.getLineup().getHeroActorList()[0].getSkin_id());
    }

    [Fact]
    public void CreateGuildCarriesTheNestedBaseInfoStrings()
    {
        OBLANOR_GuildBaseInfo info = new OBLANOR_GuildBaseInfo();
        info.setGuildName("龙之谷");
        info.setManifesto("Welcome, all ranks");
        info.setGuildIcon(12);
        info.setNational(86);
        info.setJoinGrades(5);
        info.setJoinLimit(2);

        OBLANOR_014_006_ReqCreateGuild sent = WCGGSWriter_014_GuildOp.make_006_ReqCreateGuild(info);
        ALProtocolBuf buf = _bodyOf(sent, sent.makeFullPackage());
        OBLANOR_014_006_ReqCreateGuild got = new OBLANOR_014_006_ReqCreateGuild();
        got.readPackage(buf);

        Assert.Equal(buf.getBuf().Length, buf.getCurPos());
        OBLANOR_GuildBaseInfo back = got.getGuildBaseInfo();
        Assert.Equal("龙之谷", back.getGuildName());
        Assert.Equal("Welcome, all ranks", back.getManifesto());
        Assert.Equal(12, back.getGuildIcon());
        Assert.Equal(86, back.getNational());
        Assert.Equal(5, back.getJoinGrades());
        Assert.Equal(2, back.getJoinLimit());
    }
}
