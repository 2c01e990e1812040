using UnityEngine;

namespace PelneVia
{
    /// <summary>
    /// The sub order dealers of one main order, in a table of _subOrderCount places indexed by sub
    /// order.
    /// </summary>
    public class ALBasicProtocolMainOrderDealer
    {
        private byte _m_bMainOrder;
        private _IALBasicProtocolSubOrderInterface[] _m_arrSubDealers;

        public ALBasicProtocolMainOrderDealer(int _mainOrder, int _subOrderCount)
        {
            _m_bMainOrder = (byte)_mainOrder;
            _m_arrSubDealers = new _IALBasicProtocolSubOrderInterface[_subOrderCount];
        }

        public byte getMainOrder()
        {
            return _m_bMainOrder;
        }

        /// <summary>
        /// A dealer of another main order, or whose sub order does not fit the table, is refused
        /// with an error.
        /// </summary>
        public void regDealer(_IALBasicProtocolSubOrderInterface _dealer)
        {
            byte _subOrder = _dealer.getSubOrder();
            if (_dealer.getMainOrder() != _m_bMainOrder || _subOrder >= _m_arrSubDealers.Length)
            {
                Debug.LogError("Protocol dealer " + _dealer.GetType().Name + " (" + _dealer.getMainOrder() + ", " + _subOrder
                    + ") does not fit main order " + _m_bMainOrder + " with " + _m_arrSubDealers.Length + " sub orders");
                return;
            }

            _m_arrSubDealers[_subOrder] = _dealer;
        }

        /// <summary>
        /// Hands the body to the dealer of _subOrder; false when there is none.
        /// </summary>
        public bool dealProtocol(_IALProtocolDealer _dealer, byte _subOrder, ALProtocolBuf _msgBuffer)
        {
            if (_subOrder >= _m_arrSubDealers.Length)
                return false;

            _IALBasicProtocolSubOrderInterface _subDealer = _m_arrSubDealers[_subOrder];
            if (null == _subDealer)
                return false;

            _subDealer.dealProtocol(_dealer, _msgBuffer);
            return true;
        }
    }
}
