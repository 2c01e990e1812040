// Stand-in for the game's game server: mails (main order 6). The account's mails (from the
// servers' tables for a new account) are listed, read, picked up (their items given) and deleted.
using System.Collections.Generic;
using Common;
using OBLANOR.p006_MailOp;
using ZALSALIO.p006_MailOp;

namespace WCG.Servers
{
    /// <summary>
    /// Answers the six mail requests from the session account's own mail list, and every handler
    /// sends exactly one answer. Listing first drops each mail whose expire time is set and already
    /// past. Reading stamps a read time only the first time. A pick-up stamps the pick-up time,
    /// sets a read time if none was set, and grants the mail's items through the world. Deleting
    /// removes one mail by id, or every read mail with nothing left to pick up.
    /// </summary>
    public class GameMailOps
    {
        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_MAIL_ID_NOTEXISTS = 800;
        private const int ERR_MAIL_REWARD_HASRECV = 801;
        private const int ERR_MAIL_REWARD_NORECV = 802;
        private const int GAIN_SOURCE_NONE = 0;

        private World _m_wWorld;

        public GameMailOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _table.on<OBLANOR_006_001_ReqMailList>(_onMailList);
            _table.on<OBLANOR_006_002_ReqReadMail>(_onReadMail);
            _table.on<OBLANOR_006_003_ReqPickUpMail>(_onPickUpMail);
            _table.on<OBLANOR_006_004_ReqQuickPickUpMail>(_onQuickPickUpMail);
            _table.on<OBLANOR_006_005_ReqDelMail>(_onDelMail);
            _table.on<OBLANOR_006_006_ReqQuickDelMail>(_onQuickDelMail);
        }

        private void _onMailList(ClientSession _s, OBLANOR_006_001_ReqMailList _msg)
        {
            _dropExpired(_s.account);
            ZALSALIO_006_001_RetMailList _ret = new ZALSALIO_006_001_RetMailList();
            foreach (Account.Mail _mail in _s.account.mails)
                _ret.getMailList().Add(_mail.brief);
            _s.send(_ret);
        }

        private void _onReadMail(ClientSession _s, OBLANOR_006_002_ReqReadMail _msg)
        {
            Account.Mail _mail = _find(_s.account, _msg.getMailId());
            ZALSALIO_006_002_RetReadMail _ret = new ZALSALIO_006_002_RetReadMail();
            if (null == _mail)
            {
                _ret.setErrorCode(ERR_MAIL_ID_NOTEXISTS);
                _ret.setMailInfo(new ZALSALIO_MailDetails());
            }
            else
            {
                if (0 == _mail.brief.getReadTime())
                    _mail.brief.setReadTime(World.nowSec());
                _ret.setErrorCode(ERR_NONE);
                _ret.setMailInfo(_mail.details);
            }
            _s.send(_ret);
        }

        private void _onPickUpMail(ClientSession _s, OBLANOR_006_003_ReqPickUpMail _msg)
        {
            Account.Mail _mail = _find(_s.account, _msg.getMailId());
            int _err = ERR_NONE;
            if (null == _mail)
                _err = ERR_MAIL_ID_NOTEXISTS;
            else if (!_mail.brief.getIsReward())
                _err = ERR_MAIL_REWARD_NORECV;
            else if (0 != _mail.brief.getPickUpTime())
                _err = ERR_MAIL_REWARD_HASRECV;
            else
                _pickUp(_s.account, _mail);

            ZALSALIO_006_003_RetPickUpMail _ret = new ZALSALIO_006_003_RetPickUpMail();
            _ret.setErrorCode(_err);
            _ret.setMailId(_msg.getMailId());
            _s.send(_ret);
        }

        private void _onQuickPickUpMail(ClientSession _s, OBLANOR_006_004_ReqQuickPickUpMail _msg)
        {
            ZALSALIO_006_004_RetQuickPickUpMail _ret = new ZALSALIO_006_004_RetQuickPickUpMail();
            foreach (Account.Mail _mail in _s.account.mails)
            {
                if (_mail.brief.getIsReward() && 0 == _mail.brief.getPickUpTime())
                {
                    _pickUp(_s.account, _mail);
                    _ret.getMailIds().Add(_mail.brief.getSId());
                }
            }
            _s.send(_ret);
        }

        private void _onDelMail(ClientSession _s, OBLANOR_006_005_ReqDelMail _msg)
        {
            Account.Mail _mail = _find(_s.account, _msg.getMailId());
            ZALSALIO_006_005_RetDelMail _ret = new ZALSALIO_006_005_RetDelMail();
            _ret.setMailId(_msg.getMailId());
            if (null == _mail)
            {
                _ret.setErrorCode(ERR_MAIL_ID_NOTEXISTS);
            }
            else
            {
                _s.account.mails.Remove(_mail);
                _ret.setErrorCode(ERR_NONE);
            }
            _s.send(_ret);
        }

        /// <summary>
        /// Deletes the read mails that hold no items still to pick up.
        /// </summary>
        private void _onQuickDelMail(ClientSession _s, OBLANOR_006_006_ReqQuickDelMail _msg)
        {
            ZALSALIO_006_006_RetQuickDelMail _ret = new ZALSALIO_006_006_RetQuickDelMail();
            _s.account.mails.RemoveAll(_mail =>
            {
                bool _isDone = 0 != _mail.brief.getReadTime() && (!_mail.brief.getIsReward() || 0 != _mail.brief.getPickUpTime());
                if (_isDone)
                    _ret.getMailIds().Add(_mail.brief.getSId());
                return _isDone;
            });
            _s.send(_ret);
        }

        private void _pickUp(Account _account, Account.Mail _mail)
        {
            _mail.brief.setPickUpTime(World.nowSec());
            if (0 == _mail.brief.getReadTime())
                _mail.brief.setReadTime(World.nowSec());
            _m_wWorld.grantAll(_account, _mail.details.getUniformPack().getItems(), GAIN_SOURCE_NONE);
        }

        private Account.Mail _find(Account _account, long _mailId)
        {
            return _account.mails.Find(_mail => _mail.brief.getSId() == _mailId);
        }

        private void _dropExpired(Account _account)
        {
            int _now = World.nowSec();
            _account.mails.RemoveAll(_mail => _mail.brief.getExpireTime() > 0 && _mail.brief.getExpireTime() < _now);
        }
    }
}
