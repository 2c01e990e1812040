/*
 * Static factories for the basic-operation requests the client sends. Each creates a new
 * OBLANOR.p001_BasicOp protocol object, copies its arguments into the matching setters without
 * checking them, and returns it. The result is passed to a send helper such as
 * WCGGSClientListener.sendMsg. Methods with no parameters return an empty request.
 */
using GarvaFen;
using UnityEngine;
using System.Security.Cryptography;
using PelneVia;

public static class WCGGSWriter_001_BasicOp
{
    //////////////////////////////////////////////////////////////////////////
    //请求玩家基本信息
    public static OBLANOR.p001_BasicOp.OBLANOR_001_001_ReqBasicInfo make_001_ReqBasicInfo()
    {
        OBLANOR.p001_BasicOp.OBLANOR_001_001_ReqBasicInfo result = new OBLANOR.p001_BasicOp.OBLANOR_001_001_ReqBasicInfo();
        return result;
    }

    //////////////////////////////////////////////////////////////////////////
    //心跳包
    public static OBLANOR.p001_BasicOp.OBLANOR_001_002_HeartPack make_002_HeartPack(long _clientTimeTag, long _calServerTimeTag)
    {
        OBLANOR.p001_BasicOp.OBLANOR_001_002_HeartPack result = new OBLANOR.p001_BasicOp.OBLANOR_001_002_HeartPack();

        // Both time tags are stored exactly as given, with no conversion between client and server
        // time.
        result.setCalServerTimeTag(_calServerTimeTag);
        result.setClientTimeTag(_clientTimeTag);
        return result;
    }

    //////////////////////////////////////////////////////////////////////////
    //教学埋点
    public static OBLANOR.p001_BasicOp.OBLANOR_001_004_ReqTutorialDataBuriedPoint make_004_ReqTutorialDataBuriedPoint(long _version, int _buriedPointID)
    {
        OBLANOR.p001_BasicOp.OBLANOR_001_004_ReqTutorialDataBuriedPoint result = new OBLANOR.p001_BasicOp.OBLANOR_001_004_ReqTutorialDataBuriedPoint();
        // The version argument is stored in the remote version number field.
        result.setRemoteVersionNum(_version);
        result.setBuriedPointID(_buriedPointID);
        return result;
    }

    /** 5.请求玩家状态信息*/
    public static OBLANOR.p001_BasicOp.OBLANOR_001_005_ReqUserState make_005_ReqUserState()
    {
        OBLANOR.p001_BasicOp.OBLANOR_001_005_ReqUserState result = new OBLANOR.p001_BasicOp.OBLANOR_001_005_ReqUserState();
        return result;
    }

    /** 查看玩家信息*/
    public static OBLANOR.p001_BasicOp.OBLANOR_001_006_ReqLookUpOtherPlayerInfo make_006_ReqLookUpOtherPlayerInfo(long _uId, EWCGPlayerDetailsType _detailsType)
    {
        OBLANOR.p001_BasicOp.OBLANOR_001_006_ReqLookUpOtherPlayerInfo result = new OBLANOR.p001_BasicOp.OBLANOR_001_006_ReqLookUpOtherPlayerInfo();
        result.setTUid(_uId);
        // The details type enum is sent as its int value.
        result.setPlayerDetailsType((int)_detailsType);
        return result;
    }

    /**
     *  2. 远程响应框处理 
     */
    public static OBLANOR.p001_BasicOp.OBLANOR_001_007_ReqDealRemoteEffect make_007_ReqDealRemoteEffecto(long _clientSerialize, long _effectId)
    {
        OBLANOR.p001_BasicOp.OBLANOR_001_007_ReqDealRemoteEffect result = new OBLANOR.p001_BasicOp.OBLANOR_001_007_ReqDealRemoteEffect();
        // The client serial and the effect id are both longs and are copied unchanged.
        result.setClientSerialize(_clientSerialize);
        result.setEffectId(_effectId);
        return result;
    }

    /**
     * 设置玩家参数
     */
    public static OBLANOR.p001_BasicOp.OBLANOR_001_008_ReqSetParam make_008_ReqSetParam(int _index, long _value)
    {
        OBLANOR.p001_BasicOp.OBLANOR_001_008_ReqSetParam result = new OBLANOR.p001_BasicOp.OBLANOR_001_008_ReqSetParam();
        // Index and value are stored as passed; nothing here limits the range of the index.
        result.setParamIndex(_index);
        result.setParamValue(_value);
        return result;
    }

    /**
     * 请求开启
     * 包含积分赛，天梯赛的开启信息，主要为了在主城显示动态icon
     */
    public static OBLANOR.p001_BasicOp.OBLANOR_001_011_ReqQualifyingOpenState macke_011_ReqMatchOpenState()
    {
        // Takes no arguments and returns an empty open-state request.
        OBLANOR.p001_BasicOp.OBLANOR_001_011_ReqQualifyingOpenState result = new OBLANOR.p001_BasicOp.OBLANOR_001_011_ReqQualifyingOpenState();
        return result;
    }

    /// <summary>
    /// Carries the same received-count field as make_021. WCGGSClientListener.receiveMes builds the
    /// 021 form after each counted message.
    /// </summary>
    public static OBLANOR.p001_BasicOp.OBLANOR_001_020_ReconnectInfo make_020_ReconnectInfo(int _curRecMesCount)
    {
        OBLANOR.p001_BasicOp.OBLANOR_001_020_ReconnectInfo result = new OBLANOR.p001_BasicOp.OBLANOR_001_020_ReconnectInfo();
        result.setCurRecMesCount(_curRecMesCount);

        return result;
    }

    /**
     * 已经接收消息的数量
     */
    public static OBLANOR.p001_BasicOp.OBLANOR_001_021_ReceivedMsg make_021_ReceivedMsg(int _curRecMesCount)
    {
        OBLANOR.p001_BasicOp.OBLANOR_001_021_ReceivedMsg result = new OBLANOR.p001_BasicOp.OBLANOR_001_021_ReceivedMsg();
        // The count is set exactly as passed; receiveMes passes WCGGSMsgDealer's running received
        // count.
        result.setCurRecMesCount(_curRecMesCount);

        return result;
    }

    /// <summary>
    /// 请求聊天连接信息
    /// </summary>
    public static OBLANOR.p001_BasicOp.OBLANOR_001_022_ReqChatConnectInfo make_022_ReqChatConnectInfo()
    {
        // An empty request with no fields set, like make_023 below.
        var result = new OBLANOR.p001_BasicOp.OBLANOR_001_022_ReqChatConnectInfo();
        return result;
    }

    public static OBLANOR.p001_BasicOp.OBLANOR_001_023_ReqChatInfo make_023_ReqChatInfo()
    {
        var result = new OBLANOR.p001_BasicOp.OBLANOR_001_023_ReqChatInfo();
        return result;
    }
};
