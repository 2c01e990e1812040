using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using GarvaFen;
using UnityEngine;
using WCG.Servers;
using Xunit;

/// <summary>
/// The shop, summon and bag jobs, each from the program's start: login to the main scene, then the
/// job's window, the player's taps and the server's answer; then the rules they rest on.
/// </summary>
[Collection("EngineLoop")]
public class ShopJobTests
{
    [Fact]
    public void ShopBuysGoodsWithACurrency()
    {
        GameRun.play(_game =>
        {
            // The daily shop sells 250 card coins and two gift boxes (told to the client at login).
            lock (_game.servers.world.lockObj)
            {
                _game.servers.world.data.shops[(int)EWCGShopType.DAILY][0].count = 250;
                _game.servers.world.data.shops[(int)EWCGShopType.DAILY][1].count = 2;
            }
            Account account = _game.login("shopper");

            // The left bar's shop button opens the shop on the daily shop, which asks for its goods.
            List<WCGGGUIMonoCommonShopGoods> cells = _openDailyShop(_game);
            Assert.True(WCGGGUIWndShop.instance.isShow);
            Assert.Equal(EWCGShopType.DAILY, WCGGGUIWndShop.instance.shopType);
            Assert.Equal(2, cells.Count);
            Assert.Equal("5", cells[0].canBuyNumText.text);
            // Each cell shows its goods as an item, with its name and the count the server sells.
            _game.runUntil(() => cells.TrueForAll(c => null != _item(c)));
            Assert.Equal("#*shop_goods_card_coin", _item(cells[0]).txtName.text);
            Assert.Equal("x250", _item(cells[0]).txtNum.text);
            Assert.Equal("#*shop_goods_gift_box", _item(cells[1]).txtName.text);
            Assert.Equal("x2", _item(cells[1]).txtNum.text);

            // 250 card coins for 500 silver: the buy bar (five can be bought), then the server's answer.
            _buy(_game, cells[0]);
            _game.runUntil(() => 1 == LANRARIADailyShopMgr.instance.getShopGoosInfoBySid(1).buyTimeNum);
            Assert.Equal(4500, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER));
            Assert.Equal(1250, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.CARD_COIN));
            Assert.Equal(4500, account.getCurrency((int)EWCGCurrency.SILVER));
            Assert.Equal("4", cells[0].canBuyNumText.text);
            Assert.False(WCGGGUIWndShopGoodsBuyBar.instance.isShow);

            // The server puts card coins in the gift box's slot; the slot's update after a buy
            // names the new goods, and keeps nothing of the gift box's item.
            lock (_game.servers.world.lockObj)
            {
                _game.servers.world.data.shops[(int)EWCGShopType.DAILY][1].goodsId = 1;
                _game.servers.world.data.shops[(int)EWCGShopType.DAILY][1].uniformId = 2;
            }
            Assert.NotNull(LANRARIADailyShopMgr.instance.getShopGoosInfoBySid(2).itemRefObj);
            _buy(_game, cells[1]);
            _game.runUntil(() => 1 == LANRARIADailyShopMgr.instance.getShopGoosInfoBySid(2).goodsRefObj.id);
            Assert.Null(LANRARIADailyShopMgr.instance.getShopGoosInfoBySid(2).itemRefObj);
        });
    }

    [Fact]
    public void TheSilverAndGiftShopsSellTheirGoods()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("browser");
            _openDailyShop(_game);

            // The silver tab: a chip of the locked card 100102 for 200 silver, which becomes the
            // card. Its first unlock shows with its talent, whose detail opens.
            GameRun.tap(WCGGGUIWndShop.instance.wnd.shopTabList.Find(t => EWCGShopType.GEM == t.type).monoTab.btnSelect);
            _game.runUntil(() => WCGGGUIWndSilverShopBar.instance.isShow && 1 == LANRARIASilverShopMgr.instance.shopGoodsList.Count);
            _buy(_game, GameRun.shownCells(WCGGGUIWndSilverShopBar.instance.wnd.monoShopGrid)[0]);
            _game.runUntil(() => WCGGGUIWndCardFirstUnlock.instance.isShow && WCGGGUIWndCardFirstUnlockSkillInfo.instance.isShow);
            Assert.True(WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(100102).isUnlocked);
            Assert.Equal(0, WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(100102).chipNum);
            Assert.Equal(4800, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER));
            GameRun.tap(GameRun.shownCells(WCGGGUIWndCardFirstUnlockSkillInfo.instance.wnd.monoTalentGrid)[0].btnSelect);
            _game.runUntil(() => WCGGGUIWndCardFirstUnlockSkillDetail.instance.isShow);
            Assert.Equal("#*skill_1002", WCGGGUIWndCardFirstUnlockSkillDetail.instance.wnd.txtSkillName.text);
            GameRun.tap(WCGGGUIWndCardFirstUnlockSkillDetail.instance.wnd.btnClose);
            _game.runUntil(() => !WCGGGUIWndCardFirstUnlockSkillDetail.instance.isShow);
            // The card on the window: the normal item loaded under its part, at level 1.
            UnityEngine.GameObject cardParent = WCGGGUIWndCardFirstUnlock.instance.wnd.actorCard.itemParent.gameObject;
            _game.runUntil(() => null != cardParent.GetComponentInChildren<WCGGGUIMonoItem>(false));
            WCGGGUIMonoItem card = cardParent.GetComponentInChildren<WCGGGUIMonoItem>(false);
            Assert.Equal("#*actor_100102", card.txtName.text);
            Assert.Equal("1", card.txtNum.text);
            GameRun.tap(WCGGGUIWndCardFirstUnlock.instance.wnd.btnClose);
            _game.runUntil(() => !WCGGGUIWndCardFirstUnlock.instance.isShow);
            lock (_game.servers.world.lockObj)
                Assert.True(account.cards[100102].getIsUnLocked());

            // The gift tab: two gift boxes for 30 gems, one pack at a time (the confirm bar).
            GameRun.tap(WCGGGUIWndShop.instance.wnd.shopTabList.Find(t => EWCGShopType.GIFT == t.type).monoTab.btnSelect);
            _game.runUntil(() => WCGGGUIWndGiftShopBar.instance.isShow && 1 == LANRARIAGiftShopMgr.instance.shopGoodsList.Count);
            GameRun.tap(GameRun.shownCells(WCGGGUIWndGiftShopBar.instance.wnd.monoShopGrid)[0].goodsBtn);
            _game.runUntil(() => WCGGGUIWndShopGoodsConfirmBuyBar.instance.isShow);
            GameRun.tap(WCGGGUIWndShopGoodsConfirmBuyBar.instance.wnd.btnConfirmBuy);
            _game.runUntil(() => 3 == WCGSingleton<WCGBagMgr>.instance.GetItemCount(501));
            Assert.Equal(70, account.getCurrency((int)EWCGCurrency.GEM));
        });
    }

    /// <summary>
    /// A data patch the game downloaded before gives the gift pack no price: its confirm bar
    /// closes and buys nothing.
    /// </summary>
    [Fact]
    public void GoodsWithoutAPriceAreNotBought()
    {
        GameRun.play(_game =>
        {
            JsonNode refdata = JsonNode.Parse(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "refdata/game_refdata.unity3d")), null,
                new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
            foreach (JsonNode goods in refdata["shop_goods"]["fields"]["refList"].AsArray())
                if (7 == (int)goods["id"])
                    goods["price_list"] = new JsonArray();
            GameRun.writePatch(Path.Combine(Application.persistentDataPath, "wcg_game"), ("refdata/game_refdata.unity3d", refdata.ToJsonString()));
            Account account = _game.login("frugal");
            _openDailyShop(_game);

            GameRun.tap(WCGGGUIWndShop.instance.wnd.shopTabList.Find(t => EWCGShopType.GIFT == t.type).monoTab.btnSelect);
            _game.runUntil(() => WCGGGUIWndGiftShopBar.instance.isShow && 1 == LANRARIAGiftShopMgr.instance.shopGoodsList.Count);
            GameRun.tap(GameRun.shownCells(WCGGGUIWndGiftShopBar.instance.wnd.monoShopGrid)[0].goodsBtn);
            _game.runUntil(() => WCGGGUIWndShopGoodsConfirmBuyBar.instance.isShow);
            GameRun.tap(WCGGGUIWndShopGoodsConfirmBuyBar.instance.wnd.btnConfirmBuy);
            _game.runUntil(() => !WCGGGUIWndShopGoodsConfirmBuyBar.instance.isShow);
            _game.runFor(1);
            Assert.Equal(1, WCGSingleton<WCGBagMgr>.instance.GetItemCount(501));
            lock (_game.servers.world.lockObj)
                Assert.Equal(100, account.getCurrency((int)EWCGCurrency.GEM));
        });
    }

    [Fact]
    public void SummonStoneUnlocksAndOpensAtOnceForGems()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("summoner");

            // The main view's slots: the new account's stone waits to unlock in slot 0.
            _game.runUntil(() => WCGGGUIWndSummonStoneView.instance.isShow);
            List<WCGGGUIMonoSummonStoneItem> slots = GameRun.shownCells(WCGGGUIWndSummonStoneView.instance.wnd.summonStoneGrid);
            Assert.Equal(4, slots.Count);
            SummonStoneStateInfo stone = WCGSingleton<SummonStoneMgr>.instance.getSummonStoneStateInfoByPos(0);
            Assert.Equal(EWCGSummonStoneState.WAIT_UNLOCK, stone.GetState());
            Assert.Equal(EWCGSummonStoneState.EMPTY, WCGSingleton<SummonStoneMgr>.instance.getSummonStoneStateInfoByPos(2).GetState());
            Assert.True(slots[0].stateToGoListInfoList[1].goShowList[0].activeSelf);

            // Its detail panel starts the unlocking; the server's new state closes the panel.
            _beginUnlock(_game, slots[0], stone);
            Assert.True(account.summons[0].getBeginUnlockTimeS() > 0);

            // Opened at once: an hour left costs 60 gems (a gem a minute), asked first.
            WCGGGUIMonoSummonStoneDetai detail = WCGGGUIWndSummonStoneView.instance.wnd.summonStoneDetail;
            GameRun.tap(slots[0].btnClick);
            _game.runUntil(() => detail.gameObject.activeSelf);
            GameRun.tap(detail.btnAKeyOpen);
            _game.runUntil(() => WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.isShow);
            GameRun.tap(WCGSingleton<WCGPGUIWndMes_TwoBtn>.instance.wnd.rightBtn);
            _game.runUntil(() => WCGGGUIWndSummonOpen.instance.isShow);
            Assert.Equal(40, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
            Assert.Equal(1100, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.CARD_COIN));
            Assert.Equal(EWCGSummonStoneState.EMPTY, WCGSingleton<SummonStoneMgr>.instance.getSummonStoneStateInfoByPos(0).GetState());
            Assert.Equal(0, account.summons[0].getSummonId());
            // The result window holds a card per item given: the card coins and one draw.
            Assert.Equal(2, WCGGGUIWndSummonOpen.instance.wnd.parentCard.GetComponentsInChildren<WCGGGUIMonoSummonOpenCard>(true).Length);
        });
    }

    [Fact]
    public void ASpeedItemShortensAnUnlockingSummonStone()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("hasty");
            _game.runUntil(() => WCGGGUIWndSummonStoneView.instance.isShow);
            SummonStoneStateInfo stone = WCGSingleton<SummonStoneMgr>.instance.getSummonStoneStateInfoByPos(0);
            WCGGGUIMonoSummonStoneItem slot = GameRun.shownCells(WCGGGUIWndSummonStoneView.instance.wnd.summonStoneGrid)[0];
            _beginUnlock(_game, slot, stone);
            lock (_game.servers.world.lockObj)
                _game.servers.world.grant(account, 502, 1, null);
            _game.runUntil(() => 1 == WCGSingleton<WCGBagMgr>.instance.GetItemCount(502));

            // The stone's panel offers the item held; used, it takes its 10 minutes off the hour.
            WCGGGUIMonoSummonStoneDetai detail = WCGGGUIWndSummonStoneView.instance.wnd.summonStoneDetail;
            GameRun.tap(slot.btnClick);
            _game.runUntil(() => detail.gameObject.activeSelf);
            WCGGGUIMonoSummonSpeedItem speed = detail.monoSpeedItems[0];
            Assert.False(speed.goNoItemMask.activeSelf);
            GameRun.tap(speed.btnUse);
            _game.runUntil(() => stone.GetRemainUnlockingCD() <= 3000);
            Assert.InRange(stone.GetRemainUnlockingCD(), 2990, 3000);
            Assert.Equal(0, WCGSingleton<WCGBagMgr>.instance.GetItemCount(502));
            Assert.False(account.bagItems.ContainsKey(502));
        });
    }

    [Fact]
    public void BagListsItemsAndUsesOne()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("packer");

            // The bag lists the new account's gift box, selected, in the detail bar.
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnBackpack);
            _game.runUntil(() => WCGGGUIWndBag.instance.isShow && WCGGGUIWndBagDetailBar.instance.isShow);
            List<WCGGGUIMonoBagGridItem> cells = GameRun.shownCells(WCGGGUIWndBag.instance.wnd.itemGrid);
            Assert.Single(cells);
            Assert.Equal(1, WCGSingleton<WCGBagMgr>.instance.GetItemCount(501));

            // The box is new until the bag is left; the game server keeps when that was.
            Assert.True(cells[0].tagNew.activeSelf);
            GameRun.tap(WCGGGUIWndBag.instance.wnd.returnBtn);
            _game.runUntil(() => !WCGGGUIWndBag.instance.isShow && 0 < WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LAST_LEFT_BAG_TIME]);
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnBackpack);
            _game.runUntil(() => WCGGGUIWndBag.instance.isShow && WCGGGUIWndBagDetailBar.instance.isShow);
            cells = GameRun.shownCells(WCGGGUIWndBag.instance.wnd.itemGrid);
            Assert.False(cells[0].tagNew.activeSelf);

            // Used, it is gone from the bag and its gems are given, shown as an opened box.
            GameRun.tap(cells[0].clickBtn);
            GameRun.tap(WCGGGUIWndBagDetailBar.instance.wnd.useBtn);
            _game.runUntil(() => WCGGGUIWndSummonOpen.instance.isShow);
            Assert.Equal(110, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
            Assert.Null(WCGSingleton<WCGBagMgr>.instance.GetItem(501));
            Assert.Empty(account.bagItems);
            Assert.Empty(GameRun.shownCells(WCGGGUIWndBag.instance.wnd.itemGrid));
        });
    }

    [Fact]
    public void BagSellsAnItemAndOpensTheBoxOfTheChosenOption()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("trader");
            lock (_game.servers.world.lockObj)
            {
                _game.servers.world.grant(account, 505, 1, null);
                _game.servers.world.grant(account, 506, 1, null);
            }
            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.btnBackpack);
            _game.runUntil(() => WCGGGUIWndBag.instance.isShow && 3 == GameRun.shownCells(WCGGGUIWndBag.instance.wnd.itemGrid).Count);
            List<WCGGGUIMonoBagGridItem> cells = GameRun.shownCells(WCGGGUIWndBag.instance.wnd.itemGrid);
            WCGGGUIMonoBagGridItem coin = cells.Find(c => "#*item_old_coin" == c.item.txtName.text);

            // The old coin sells for its price of 50 silver.
            GameRun.tap(coin.clickBtn);
            WCGGGUIMonoBagDetailBar detail = WCGGGUIWndBagDetailBar.instance.wnd;
            Assert.Equal("50", detail.priceList.priceItemMonoList[0].price.text);
            Assert.False(detail.forbidSell.activeSelf);
            GameRun.tap(detail.sellBtn);
            _game.runUntil(() => WCGGGUIWndBagPopSellItem.instance.isShow);
            GameRun.tap(WCGGGUIWndBagPopSellItem.instance.wnd.popComm.confirmBtn);
            _game.runUntil(() => 5050 == WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER));
            Assert.Null(WCGSingleton<WCGBagMgr>.instance.GetItem(505));

            // The choice box asks which of its two options; one's detail shows, the silver is chosen.
            GameRun.tap(GameRun.shownCells(WCGGGUIWndBag.instance.wnd.itemGrid).Find(c => "#*item_choice_box" == c.item.txtName.text).clickBtn);
            GameRun.tap(detail.useBtn);
            _game.runUntil(() => WCGGGUIWndBagSelectItem.instance.isShow);
            List<WCGGGUIMonoBagSelectItemGridItem> options = GameRun.shownCells(WCGGGUIWndBagSelectItem.instance.wnd.monoGrid);
            Assert.Equal(2, options.Count);
            GameRun.tap(options[1].monoItem.btnShowDetail);
            _game.runUntil(() => WCGGGUIWndCommonItemDetail.instance.isShow);
            Assert.Equal("#*currency_silver", WCGGGUIWndCommonItemDetail.instance.wnd.txtName.text);
            GameRun.tap(options[1].btnSelect);
            GameRun.tap(WCGGGUIWndBagSelectItem.instance.wnd.btnConfirm);
            _game.runUntil(() => 5550 == WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SILVER));
            Assert.Equal(1000, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.CARD_COIN));
            Assert.Null(WCGSingleton<WCGBagMgr>.instance.GetItem(506));
            Assert.Equal(5550, account.getCurrency((int)EWCGCurrency.SILVER));
        });
    }

    [Fact]
    public void PurchaseTheCurrencyCannotPayIsNotSent()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("poorshopper");
            lock (_game.servers.world.lockObj)
                _game.servers.world.changeCurrency(account, (int)EWCGCurrency.GEM, -95);
            _game.runUntil(() => 5 == WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));

            // The gift box costs 20 gems: the buy bar closes and nothing is asked of the server.
            _buy(_game, _openDailyShop(_game)[1]);
            _game.runFor(1);
            Assert.False(WCGGGUIWndShopGoodsBuyBar.instance.isShow);
            Assert.Equal(0, LANRARIADailyShopMgr.instance.getShopGoosInfoBySid(2).buyTimeNum);
            Assert.Equal(5, account.getCurrency((int)EWCGCurrency.GEM));
            Assert.Equal(1, account.bagItems[501].getItemCount());
            Assert.Empty(account.shops[(int)EWCGShopType.DAILY].buyTimes);
        });
    }

    [Fact]
    public void SoldOutGoodsAreNotSoldAgain()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("collector");
            WCGGGUIMonoCommonShopGoods box = _openDailyShop(_game)[1];

            // Three gift boxes are sold before the stock refreshes.
            for (int i = 1; i <= 3; i++)
            {
                _buy(_game, box);
                _game.runUntil(() => i == LANRARIADailyShopMgr.instance.getShopGoosInfoBySid(2).buyTimeNum);
            }
            Assert.True(box.SoldGo.activeSelf);
            Assert.Equal(40, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
            Assert.Equal(4, WCGSingleton<WCGBagMgr>.instance.GetItemCount(501));

            // A fourth tap only says it is sold out.
            GameRun.tap(box.goodsBtn);
            _game.runUntil(() => WCGSingleton<WCGPGUIWndMes_OneBtn>.instance.isShow);
            Assert.False(WCGGGUIWndShopGoodsBuyBar.instance.isShow);
            Assert.Equal(3, account.shops[(int)EWCGShopType.DAILY].buyTimes[2]);
            Assert.Equal(40, account.getCurrency((int)EWCGCurrency.GEM));
        });
    }

    [Fact]
    public void UnlockingAnotherSummonStonePausesTheFirst()
    {
        GameRun.play(_game =>
        {
            Account account = _game.login("patient");
            _game.runUntil(() => WCGGGUIWndSummonStoneView.instance.isShow);
            List<WCGGGUIMonoSummonStoneItem> slots = GameRun.shownCells(WCGGGUIWndSummonStoneView.instance.wnd.summonStoneGrid);
            SummonStoneStateInfo first = WCGSingleton<SummonStoneMgr>.instance.getSummonStoneStateInfoByPos(0);
            SummonStoneStateInfo second = WCGSingleton<SummonStoneMgr>.instance.getSummonStoneStateInfoByPos(1);
            _beginUnlock(_game, slots[0], first);
            _game.runFor(1.2);

            // One stone unlocks at a time: the second one's unlocking pauses the first with its time left.
            _beginUnlock(_game, slots[1], second);
            _game.runUntil(() => EWCGSummonStoneState.PAUSE == first.GetState());
            Assert.Equal(1, WCGSingleton<SummonStoneMgr>.instance.GetUnlockingPos());
            Assert.Equal(-1, account.summons[0].getBeginUnlockTimeS());
            Assert.InRange(account.summons[0].getPauseLeftSec(), 3500, 3599);
            Assert.True(slots[0].stateToGoListInfoList[4].goShowList[0].activeSelf);
        });
    }

    /// <summary>
    /// On a phone build the shop's recharge tab lists the goods of the login config's goods list;
    /// buying them asks the platform's billing for an order and its purchase, which nobody pays
    /// here: the purchase fails, and no gems are given.
    /// </summary>
    [Fact]
    public void RechargePurchaseReachesTheBillingAndUnpaidGivesNothing()
    {
        GameRun.playOnDevice(_game =>
        {
            Account account = _game.signIn();
            long gems = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM);

            GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.shopBtn);
            _game.runUntil(() => WCGGGUIWndShop.instance.isShow);
            GameRun.tap(WCGGGUIWndShop.instance.wnd.shopTabList.Find(t => EWCGShopType.RECHARGE == t.type).monoTab.btnSelect);
            _game.runUntil(() => WCGGGUIWndRechargeShopBar.instance.isShow);
            List<WCGGGUIMonoRechargeShopGoodsItem> cells = GameRun.shownCells(WCGGGUIWndRechargeShopBar.instance.wnd.monoShopGoodsGrid);
            Assert.Single(cells);
            Assert.Equal("60 gems", cells[0].txtGoodsName.text);
            Assert.Equal("6", cells[0].txtPrice.text);

            // The billing gives an order, then refuses the purchase of the goods for it; the wait
            // window shows until another may be asked.
            GameRun.tap(cells[0].btnBuy);
            _game.runUntil(() => WCGGGUIWndRechargeCD.instance.isShow);
            _game.runUntil(() => 1 == PlatformSDK.SDKBilling.orders.Count && null != PlatformSDK.SDKBilling.orders.Values.First());
            Assert.Equal("gems_60", PlatformSDK.SDKBilling.orders.Values.First());
            _game.runFor(1);
            Assert.Equal(gems, WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.GEM));
            lock (_game.servers.world.lockObj)
                Assert.Equal(gems, account.getCurrency((int)EWCGCurrency.GEM));
        });
    }

    /// <summary>
    /// The left bar's shop button, which opens the shop on the daily shop; gives the cells of its
    /// two goods once the server's list is in.
    /// </summary>
    static List<WCGGGUIMonoCommonShopGoods> _openDailyShop(GameRun _game)
    {
        GameRun.tap(WCGGGUIWndMainLeftBar.instance.wnd.shopBtn);
        _game.runUntil(() => WCGGGUIWndDailyShopBar.instance.isShow && LANRARIADailyShopMgr.instance.shopGoodsList.Count == 2);
        return GameRun.shownCells(WCGGGUIWndDailyShopBar.instance.wnd.monoShopGrid);
    }

    /// <summary>
    /// The item a goods cell shows its goods in, once loaded.
    /// </summary>
    static WCGGGUIMonoItem _item(WCGGGUIMonoCommonShopGoods _cell)
    {
        return _cell.monoItem.itemParent.gameObject.GetComponentInChildren<WCGGGUIMonoItem>(false);
    }

    /// <summary>
    /// The goods' cell, then the buy bar's buy button; the answer is left to the caller.
    /// </summary>
    static void _buy(GameRun _game, WCGGGUIMonoCommonShopGoods _cell)
    {
        GameRun.tap(_cell.goodsBtn);
        _game.runUntil(() => WCGGGUIWndShopGoodsBuyBar.instance.isShow);
        GameRun.tap(WCGGGUIWndShopGoodsBuyBar.instance.wnd.buyBtn);
    }

    /// <summary>
    /// The slot on the main view, then its detail panel's unlock button; runs until the server's
    /// new state (the stone unlocking) has closed the panel.
    /// </summary>
    static void _beginUnlock(GameRun _game, WCGGGUIMonoSummonStoneItem _slot, SummonStoneStateInfo _stone)
    {
        WCGGGUIMonoSummonStoneDetai detail = WCGGGUIWndSummonStoneView.instance.wnd.summonStoneDetail;
        GameRun.tap(_slot.btnClick);
        _game.runUntil(() => detail.gameObject.activeSelf);
        GameRun.tap(detail.btnBeginUnlock);
        _game.runUntil(() => EWCGSummonStoneState.UNLOCKING == _stone.GetState() && !detail.gameObject.activeSelf);
    }
}
