// Stand-in for the sign-in part of the game's Android SDK bridge (main id 2): a plain local sign-in
// service. Signing in with a platform (loginType, the game's EWCGAppLoginPlatformType numbers)
// makes an account for it on first use and gives the account's id and a new token (the game signs
// in to its login server with them); signing in again by itself (auto login) works once the
// platform has an account here. A guest account can be bound to a further platform; the accounts
// are kept in the platform's data (SDKStore). The account signed in last has the platform's user
// center: its entries (the game's language keys) are counted and given one by index, and an entry
// opened is recorded (userCenterOpened), as the platform would show its page.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace PlatformSDK
{
    public static class SDKAccounts
    {
        private const string _FILE = "accounts.json";
        private const int _LOGIN_GUEST = 1;
        // The verify states of a sign-in result.
        private const int _STATE_NO_ACCOUNT = 1000;
        private const int _STATE_VERIFY_FAIL = 1002;
        private const int _STATE_VERIFY_SUC = 1003;

        // The user center's entries.
        private static readonly string[] _g_arrUserCenter = { "#*sdk_usercenter_account", "#*sdk_usercenter_service" };
        private static readonly List<KeyValuePair<int, string>> _g_lUserCenterOpened = new List<KeyValuePair<int, string>>();

        // The user center entries opened (the account's id, the entry), in their order.
        public static IReadOnlyList<KeyValuePair<int, string>> userCenterOpened { get { return _g_lUserCenterOpened; } }

        public class Account
        {
            public int id { get; set; }
            public string token { get; set; }
            public List<int> logins { get; set; } = new List<int>();
        }

        public class Book
        {
            public List<Account> accounts { get; set; } = new List<Account>();
            // The account signed in last on this device (0: none).
            public int current { get; set; }
        }

        internal static bool deal(SDKRequest _req)
        {
            int loginType = _req.num("loginType");
            Book book = SDKStore.load<Book>(_FILE);
            Account owner = book.accounts.Find(a => a.logins.Contains(loginType));
            Account current = book.accounts.Find(a => a.id == book.current);
            switch (_req.subId)
            {
                case 1:
                case 2:
                    if (null == owner && 1 == _req.subId)
                    {
                        int state = _LOGIN_GUEST == loginType ? _STATE_NO_ACCOUNT : _STATE_VERIFY_FAIL;
                        _req.fail(_signInResult(loginType, state, null, false));
                        return true;
                    }
                    bool isNew = null == owner;
                    if (isNew)
                    {
                        owner = new Account();
                        owner.id = 1;
                        book.accounts.ForEach(a => owner.id = Math.Max(owner.id, a.id + 1));
                        owner.logins.Add(loginType);
                        book.accounts.Add(owner);
                    }
                    owner.token = Guid.NewGuid().ToString("N");
                    book.current = owner.id;
                    SDKStore.save(_FILE, book);
                    _req.answer(_signInResult(loginType, _STATE_VERIFY_SUC, owner, isNew));
                    return true;
                case 6:
                    _req.answer(new { amount = null == current ? 0 : _g_arrUserCenter.Length });
                    return true;
                case 7:
                case 8:
                    int index = _req.num("index");
                    if (null == current || index < 0 || index >= _g_arrUserCenter.Length)
                    {
                        _req.fail(null);
                        return true;
                    }
                    if (8 == _req.subId)
                    {
                        lock (_g_lUserCenterOpened)
                            _g_lUserCenterOpened.Add(new KeyValuePair<int, string>(current.id, _g_arrUserCenter[index]));
                        _req.answer(null);
                        return true;
                    }
                    _req.answer(new { index = index, msg = _g_arrUserCenter[index] });
                    return true;
                case 10:
                    if (null == owner)
                    {
                        _req.fail(null);
                        return true;
                    }
                    _req.answer(new { bindState = owner.logins.Count > 1 ? 1 : 0 });
                    return true;
                case 11:
                case 12:
                    if (null == current)
                    {
                        _req.fail(null);
                        return true;
                    }
                    // Binding a platform that has an account of its own needs the forced bind,
                    // which takes it from that account.
                    if (null != owner && owner != current && 11 == _req.subId)
                    {
                        _req.answer(new { loginType = loginType, bindstate = 0 });
                        return true;
                    }
                    if (null != owner)
                    {
                        owner.logins.Remove(loginType);
                    }
                    current.logins.Add(loginType);
                    SDKStore.save(_FILE, book);
                    _req.answer(new { loginType = loginType, bindstate = 1 });
                    return true;
            }
            return false;
        }

        // {"loginType", "loginResult"}: loginResult is the sign-in result as JSON text.
        private static object _signInResult(int _loginType, int _state, Account _account, bool _isNew)
        {
            string result = JsonSerializer.Serialize(new
            {
                state = _state,
                msg = string.Empty,
                id = null == _account ? 0 : _account.id,
                token = null == _account ? string.Empty : _account.token,
                player_info = "loginType=" + _loginType + "&isNew=" + (_isNew ? 1 : 0)
            }, SDKRequest.jsonOptions);
            return new { loginType = _loginType, loginResult = result };
        }
    }
}
