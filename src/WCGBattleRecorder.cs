/*
 * Decodes a saved battle into its list of raw operation messages. fromString base64-decodes the
 * text and decompresses it with SevenZipTransition. It then reads an int count followed by that
 * many blocks, each prefixed by a short length. getOpts returns those blocks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PelneVia;

public class WCGBattleRecorder
{
    private List<byte[]> _m_arrBattleRecords = new List<byte[]>();

    public WCGBattleRecorder()
    {
    }

    public List<byte[]> getOpts()
    {
        return _m_arrBattleRecords;
    }

    /// <summary>
    /// Returns false for null or empty text, empty decoded data or any exception while decoding.
    /// The list is cleared beforehand, so after a failure it may be empty or partly filled.
    /// </summary>
    public bool fromString(string _sData)
    {
        if (string.IsNullOrEmpty(_sData))
        {
            return false;
        }
        _m_arrBattleRecords.Clear();
        byte[] data = Convert.FromBase64String(_sData);
        if (data.Length == 0)
            return false;
        try
        {
            byte[] oriData = WCGSingleton<SevenZipTransition>.instance.Decoder(data);
            int offset = 0;
            int opt_num = ALProtocolCommon.getInt(oriData, ref offset);
            for (int i = 0; i < opt_num; i++)
            {
                short msg_size = ALProtocolCommon.getShort(oriData, ref offset);
                byte[] temp = new byte[msg_size];
                System.Array.Copy(oriData, offset, temp, 0, msg_size);
                offset += msg_size;
                _m_arrBattleRecords.Add(temp);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("decode battle record error" + e);
            return false;
        }
        return true;
    }
}
