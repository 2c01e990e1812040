// Stand-in for the game's game server: the icon frames a player buys (main order 3). A frame of
// servers.json's iconBgkPrices (frame id, a row of the client's icon_bgk table -> currency ->
// price) that the account does not hold is bought for its price, held for ever from then on
// (OnPlayerGainIconBgk) and may then be worn (GamePlayerOps).
using System.Collections.Generic;
using System.Text.Json;
using Common;
using OBLANOR.p003_NormalOp;
using ZALSALIO.p003_NormalOp;

namespace WCG.Servers
{
    public class GameProfileOps
    {
        private World _m_wWorld;
        // frame id -> currency -> price
        private Dictionary<long, Dictionary<int, long>> _m_dIconBgkPrices = new Dictionary<long, Dictionary<int, long>>();

        public GameProfileOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            ServerData._readEntries(_world.settings.dataFile, "iconBgkPrices", _p =>
            {
                Dictionary<int, long> _price = new Dictionary<int, long>();
                foreach (JsonProperty _c in _p.Value.EnumerateObject())
                    _price[int.Parse(_c.Name)] = _c.Value.GetInt64();
                _m_dIconBgkPrices[long.Parse(_p.Name)] = _price;
            });
            _table.on<OBLANOR_003_030_ReqUnlockIconBgk>(_onUnlockIconBgk);
        }

        private void _onUnlockIconBgk(ClientSession _s, OBLANOR_003_030_ReqUnlockIconBgk _msg)
        {
            Account _a = _s.account;
            Dictionary<int, long> _price;
            if (_m_dIconBgkPrices.TryGetValue(_msg.getIconBgk(), out _price) && !_a.iconBgks.Contains(_msg.getIconBgk())
                && new List<int>(_price.Keys).TrueForAll(_c => _a.getCurrency(_c) >= _price[_c]))
            {
                foreach (KeyValuePair<int, long> _p in _price)
                    _m_wWorld.pay(_a, _p.Key, _p.Value);
                _a.iconBgks.Add(_msg.getIconBgk());
                Common_IconBgk _bgk = new Common_IconBgk();
                _bgk.setIconBgk(_msg.getIconBgk());
                _bgk.setLeftTimeS(0);
                ZALSALIO_003_061_OnPlayerGainIconBgk _gain = new ZALSALIO_003_061_OnPlayerGainIconBgk();
                _gain.setIconBgk(_bgk);
                _s.send(_gain);
            }
            _s.send(new ZALSALIO_003_030_RetUnlockIconBgk());
        }
    }
}
