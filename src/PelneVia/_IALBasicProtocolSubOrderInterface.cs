/*
 * Contract for a protocol handler that is identified by a main and a sub order byte.
 */
namespace PelneVia
{
    public interface _IALBasicProtocolSubOrderInterface
    {
        void dealProtocol(_IALProtocolDealer _dealer, ALProtocolBuf _msgBuffer);
        byte getMainOrder();
        byte getSubOrder();
    }
}
