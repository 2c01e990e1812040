/*
 * Builds client-data packets: query a slot by index, save a byte array into a slot, or upload log
 * text. Each method returns a new packet and keeps no state.
 */
using OBLANOR;
using OBLANOR.p011_ClientDataOp;

public static class WCGGSWriter_011_ClientDataOp
{
    public static OBLANOR_011_001_ReqQueryClientData make_001_ReqQueryClientData(int _index)
    {
        OBLANOR_011_001_ReqQueryClientData packet = new OBLANOR_011_001_ReqQueryClientData();
        packet.setIndex(_index);
        return packet;
    }

    public static OBLANOR_011_002_ReqSaveClientData make_002_ReqSaveClientData(int _index,byte[] _data)
    {
        OBLANOR_011_002_ReqSaveClientData packet = new OBLANOR_011_002_ReqSaveClientData();
        packet.setIndex(_index);
        // _data is passed to setData as given; this builder neither checks nor copies it.
        packet.setData(_data);
        return packet;
    }

    public static OBLANOR_011_003_ReqSaveClientLog make_003_ReqSaveClientLog(string _txt)
    {
        OBLANOR_011_003_ReqSaveClientLog packet = new OBLANOR_011_003_ReqSaveClientLog();
        packet.setLogTxt(_txt);
        return packet;
    }
}
