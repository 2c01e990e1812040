/*
 * Tracks outgoing messages the server has not yet confirmed, and counts incoming ones, for one
 * connection at a time. The listener adds each sent message, and the sent count the server reports
 * trims the list from its front. _m_iListFirstSendedMsgSerialize holds the count at which the list
 * currently starts.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using PelneVia;
using LitJson;
using UnityEngine.UI;

public class WCGGSMsgDealer
{
    static private WCGGSMsgDealer _g_instance = new WCGGSMsgDealer();

    static public WCGGSMsgDealer instance
    {
        get
        {
            if (_g_instance == null)
                _g_instance = new WCGGSMsgDealer();

            return _g_instance;
        }
    }

    /// <summary>
    /// Discards the old list and builds a fresh dealer, so the start serial and the received count
    /// return to 0.
    /// </summary>
    static public void resetMsgDealer()
    {
        if (null != _g_instance)
        {
            _g_instance.discard();
            _g_instance = null;
        }

        _g_instance = new WCGGSMsgDealer();
        return;
    }

    public WCGGSMsgDealer()
    {
        _m_iListFirstSendedMsgSerialize = 0;
        _m_lSendBackMsg = new List<_IALProtocolStructure>();
        _m_iReceivedMsgCount = 0;
    }

    public int getListFirstSendedMsgSerialize() { return _m_iListFirstSendedMsgSerialize; }
    public int getReceivedMsgCount() { return _m_iReceivedMsgCount; }

    public int sendBackMsgCount
    {
        get
        {
            return _m_lSendBackMsg.Count;
        }
    }

    public void discard()
    {
        _m_lSendBackMsg.Clear();
    }

    public void addSendBackMsg(_IALProtocolStructure _msg)
    {
        if (_msg == null)
            return;

        _m_lSendBackMsg.Add(_msg);
    }

    public void checkSendedMsg(int _sendedMsgCount)
    {
        // Removes the confirmed prefix. With the list starting at 5 and holding 8 messages, a
        // reported count of 7 removes 2 and leaves 6. The count must lie between the start serial
        // and the start plus the list size, or RemoveRange throws.
        _m_lSendBackMsg.RemoveRange(0, (_sendedMsgCount - _m_iListFirstSendedMsgSerialize));
        _m_iListFirstSendedMsgSerialize = _sendedMsgCount;
    }

    public List<_IALProtocolStructure> getNeedSendBackMsg(int _sendedMsgCount)
    {
        checkSendedMsg(_sendedMsgCount);

        // Returns null rather than an empty list when nothing remains; otherwise it returns a new
        // list holding the same message references.
        if (_m_lSendBackMsg.Count <= 0)
            return null;

        List<_IALProtocolStructure> result = new List<_IALProtocolStructure>();
        result.AddRange(_m_lSendBackMsg);

        return result;
    }

    public void addReceivedMsgCount()
    {
        _m_iReceivedMsgCount++;
    }

    int _m_iListFirstSendedMsgSerialize;
    List<_IALProtocolStructure> _m_lSendBackMsg;

    int _m_iReceivedMsgCount;
};
