// Stand-in for the game's servers: the requests one server answers, as a PelneVia dispatcher of
// MessageDealer entries. A package no entry takes is named (by the request class of its orders,
// found among the game's protocol classes) and logged as not answered.
using System;
using System.Collections.Generic;
using System.Reflection;
using PelneVia;

namespace WCG.Servers
{
    public class MessageTable<TSession> where TSession : _IALProtocolDealer
    {
        private string _m_sServerName;
        private string _m_sRequestPrefix;
        private ALBasicProtocolDispather _m_dDispather;
        private ALBasicProtocolMainOrderDealer[] _m_arrMainDealers;
        private Dictionary<int, string> _m_dRequestNames;

        /// <summary>
        /// _requestPrefix starts the class names of the requests this server receives
        /// ("OBLANOR_", "MCCGC2GS_", "WCGGC2LS_"), used to name the packages it does not answer.
        /// </summary>
        public MessageTable(string _serverName, string _requestPrefix)
        {
            _m_sServerName = _serverName;
            _m_sRequestPrefix = _requestPrefix;
            _m_dDispather = new ALBasicProtocolDispather();
            _m_arrMainDealers = new ALBasicProtocolMainOrderDealer[256];
            _m_dRequestNames = null;
        }

        public void on<T>(Action<TSession, T> _handler) where T : _IALProtocolStructure, new()
        {
            MessageDealer<TSession, T> _dealer = new MessageDealer<TSession, T>(_handler);
            byte _mainOrder = _dealer.getMainOrder();
            if (null == _m_arrMainDealers[_mainOrder])
            {
                _m_arrMainDealers[_mainOrder] = new ALBasicProtocolMainOrderDealer(_mainOrder, 255);
                _m_dDispather.RegProtocol(_m_arrMainDealers[_mainOrder]);
            }
            _m_arrMainDealers[_mainOrder].regDealer(_dealer);
        }

        /// <summary>
        /// Deals one full package; false (and a log line) when no entry takes it.
        /// </summary>
        public bool deal(TSession _session, byte[] _package, string _who)
        {
            bool _isDealt;
            try
            {
                _isDealt = _m_dDispather.DealProtocol(_session, _package);
            }
            catch (Exception _e)
            {
                Console.WriteLine("[" + _m_sServerName + "] " + _who + ": " + requestName(_package) + " failed: " + _e);
                return false;
            }
            if (!_isDealt)
                Console.WriteLine("[" + _m_sServerName + "] " + _who + ": " + requestName(_package) + " is not answered by this stand-in");
            return _isDealt;
        }

        public string requestName(byte[] _package)
        {
            if (null == _package || _package.Length < 2)
                return "a package of " + (null == _package ? 0 : _package.Length) + " bytes";

            if (null == _m_dRequestNames)
            {
                _m_dRequestNames = new Dictionary<int, string>();
                Type[] _types;
                try
                {
                    _types = typeof(_IALProtocolStructure).Assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException _e)
                {
                    _types = _e.Types;
                }
                foreach (Type _type in _types)
                {
                    if (null == _type || !_type.Name.StartsWith(_m_sRequestPrefix) || _type.IsAbstract || !typeof(_IALProtocolStructure).IsAssignableFrom(_type)
                        || null == _type.GetConstructor(Type.EmptyTypes))
                        continue;
                    _IALProtocolStructure _template = (_IALProtocolStructure)Activator.CreateInstance(_type);
                    _m_dRequestNames[_template.getMainOrder() * 256 + _template.getSubOrder()] = _type.Name;
                }
            }
            string _name;
            if (_m_dRequestNames.TryGetValue(_package[0] * 256 + _package[1], out _name))
                return _name;
            return "request " + _package[0] + "/" + _package[1];
        }
    }
}
