namespace PelneVia
{
    /// <summary>
    /// A protocol message or an inner structure of one. A full package is the main order byte, the
    /// sub order byte, then the body that PutUnzipBuf writes; inner structures answer 0 for both
    /// orders.
    /// </summary>
    public interface _IALProtocolStructure
    {
        byte getMainOrder();
        byte getSubOrder();
        int GetBufSize();
        int GetFullPackBufSize();
        void ReadUnzipBuf(ALProtocolBuf _buf);
        void PutUnzipBuf(ALProtocolBuf _buf);
        byte[] makeFullPackage();
    }
}
