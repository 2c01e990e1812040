namespace PelneVia
{
    /// <summary>
    /// Deals with one message type T: its main and sub order are taken from a T, the body is read
    /// into a new T and handed to _dealProtocol.
    /// </summary>
    public abstract class _AALBasicProtocolSubOrderDealer<T> : _IALBasicProtocolSubOrderInterface
        where T : _IALProtocolStructure, new()
    {
        private byte _m_bMainOrder;
        private byte _m_bSubOrder;

        protected _AALBasicProtocolSubOrderDealer()
        {
            T _template = new T();
            _m_bMainOrder = _template.getMainOrder();
            _m_bSubOrder = _template.getSubOrder();
        }

        public byte getMainOrder()
        {
            return _m_bMainOrder;
        }

        public byte getSubOrder()
        {
            return _m_bSubOrder;
        }

        /// <summary>
        /// _msgBuffer is positioned at the start of the body (after the two order bytes).
        /// </summary>
        public void dealProtocol(_IALProtocolDealer _dealer, ALProtocolBuf _msgBuffer)
        {
            T _msg = new T();
            _msg.ReadUnzipBuf(_msgBuffer);
            _dealProtocol(_dealer, _msg);
        }

        protected abstract void _dealProtocol(_IALProtocolDealer _dealer, T _msg);
    }
}
