namespace PelneVia
{
    /// <summary>
    /// Routes a full package (main order byte, sub order byte, body) to the main order dealer
    /// registered for its first byte.
    /// </summary>
    public class ALBasicProtocolDispather
    {
        private ALBasicProtocolMainOrderDealer[] _m_arrMainDealers;

        public ALBasicProtocolDispather()
        {
            _m_arrMainDealers = new ALBasicProtocolMainOrderDealer[256];
        }

        /// <summary>
        /// A later main dealer of the same main order replaces the earlier one.
        /// </summary>
        public void RegProtocol(ALBasicProtocolMainOrderDealer _mainDealer)
        {
            _m_arrMainDealers[_mainDealer.getMainOrder()] = _mainDealer;
        }

        /// <summary>
        /// True when a dealer took the message; false when the package is shorter than its two
        /// order bytes or no dealer is registered for its orders.
        /// </summary>
        public bool DealProtocol(_IALProtocolDealer _dealer, byte[] _msg)
        {
            if (null == _msg || _msg.Length < 2)
                return false;

            ALBasicProtocolMainOrderDealer _mainDealer = _m_arrMainDealers[_msg[0]];
            if (null == _mainDealer)
                return false;

            ALProtocolBuf _buf = new ALProtocolBuf(_msg);
            _buf.setPosition(2);
            return _mainDealer.dealProtocol(_dealer, _msg[1], _buf);
        }
    }
}
