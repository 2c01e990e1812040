/*
 * Holds serializable debug, logging and recording switches, all off by default, with output paths
 * and a debug object; printProtocol makes WCGLSClientListener.sendMesByLog log each sent protocol.
 */
using System;
using UnityEngine;

[Serializable]
public class LANRARIAGameSettingInfo
{
    public bool showFps = false;
    public bool printProtocol = false;
    public bool drawDebug = false;
    public bool showDebug = false;
    public GameObject debug = null;

    public bool RecordPlayerOperation = false;
    public bool RecordPlayerRes = false;
    public string outputPlayerOperationRecordPath;
    public bool outputReconnectFile = false;
    public string outputReconnectFilePath;
    public string outputPlayerResFilePath;
    public bool useOpDeltaPos = false;

    public bool forceTutorialDelay = false;
}
