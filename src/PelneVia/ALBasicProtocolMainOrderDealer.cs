using UnityEngine;

namespace PelneVia
{
    /// <summary>
    /// The sub order dealers of one main order, in a table indexed by sub order from 0 to
    /// _maxSubOrder (the mail dealers, base(6, 20), register sub order 20).
    /// </summary>
    public class ALBasicProtocolMainOrderDealer
    {
        private byte _m_bMainOrder;
        private _IALBasicProtocolSubOrderInterface[] _m_arrSubDealers;

        public ALBasicProtocolMainOrderDealer(int _mainOrder, int _maxSubOrder)
        {
            _m_bMainOrder = (byte)_mainOrder;
            _m_arrSubDealers = new _IALBasicProtocolSubOrderInterface[_maxSubOrder + 1];
        }

        public byte getMainOrder()
        {
            return _m_bMainOrder;
        }

        /// <summary>
        /// A dealer of another main order, or whose sub order is above the table, is refused with
        /// an error.
        /// </summary>
        public void regDealer(_IALBasicProtocolSubOrderInterface _dealer)
        {
            byte _subOrder = _dealer.getSubOrder();
            if (_dealer.getMainOrder() != _m_bMainOrder || _subOrder >= _m_arrSubDealers.Length)
            {
                Debug.LogError("Protocol dealer " + _dealer.GetType().Name + " (" + _dealer.getMainOrder() + ", " + _subOrder
                    + ") does not fit main order " + _m_bMainOrder + " with sub orders up to " + (_m_arrSubDealers.Length - 1));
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
