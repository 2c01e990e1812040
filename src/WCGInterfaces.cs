/*
 * Game-side contracts declared in the global namespace: creature scaling, battle drag and drop,
 * map height and passability queries, goods and item data, shop requests, task progress, voice
 * input, audio, SDK callbacks, language text lookup and random numbers. The drag item and its
 * moving window refer to each other through their method arguments. Most members are methods,
 * though a few use get-only properties.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Unlike many interfaces here, enable is a method and not a property.
/// </summary>
public interface _IALCreatureScaleBasicState
{
    bool needChgScale();
    Vector3 getCurScale();
    Vector3 getTargetScale();
    Vector3 getCurScaleSpeed();
    bool enable();
}

public interface _IALObjResObjInterface
{
    void discard();
}

/// <summary>
/// The item receives the moving window in every drag callback except onClearDrag, while the window
/// receives the item through initDragState, so each side can reach the other.
/// </summary>
public interface _IBattleGridDragItem
{
    bool isTeamSkill
    {
        get;
    }

    EWCGActorType actorType
    {
        get;
    }

    void onEnterDrag(_IBattleGridDragItemMove _dragMoveItem, Vector2 _screenPos);
    void onExitDrag(_IBattleGridDragItemMove _dragMoveItem);
    /// <summary>
    /// The scale and screen position here have the same types as setWndPos on the moving window.
    /// </summary>
    void onRefreshDragItemPos(_IBattleGridDragItemMove _dragMoveItem, float _scale, Vector2 _screenPos);
    void onRefreshDragItemScale(_IBattleGridDragItemMove _dragMoveItem, float _scale);
    void onClearDrag();
}

public interface _IBattleGridDragItemMove
{
    void initDragState(_IBattleGridDragItem _dragItem);
    void initPos(Vector2 _startPos, Vector2 _initUIPos, Vector2 _dragPointLocalPos);
    void setWndPos(float _scale, Vector2 _screenPos);
    void setWndScale(float _scale);
    void reset();
    void refresh();

    RectTransform wndRect
    {
        get;
    }
}

public interface _IDLBasicMapData
{
    int mapWidth
    {
        get;
    }

    int mapLength
    {
        get;
    }

    /// <summary>
    /// Heights are shorts, looked up either by DLMapPos or by x and y.
    /// </summary>
    short getPointHeight(DLMapPos _pos);
    short getPointHeight(int _x, int _y);
    float getPosHeight(float _x, float _y, int _endX, int _endZ);
    short getShowPointHeight(DLMapPos _pos);
    short getShowPointHeight(int _x, int _y);
    /// <summary>
    /// Unlike viewable, walkable also takes a weight and a switch for ignoring collision.
    /// </summary>
    bool walkable(int _x, int _y, short _srcHeight, int _weight, EWCGMoveType _moveType, bool _ignoreCollide);
    bool viewable(int _x, int _y, short _srcHeight, EWCGMoveType _moveType);
}

public interface _IFaceCamera
{
    void setRotation(Quaternion _rotation);
}

public interface _IGoodsInfo
{
    string getName();
    string getDesc();
    WCGGTextureIndex getTexIcon();
    WCGGSpriteIndex getSpriteIcon();
    WCGGSpriteIndex getQualityIcon();
    string getShowNum();
    bool isHero();
    int getCanbuyNum();
    string getShowPrice();
    void confirmBuy(Action _action);
    EWCGQuality getQuality();
}

public interface _IItemData
{
    string getItemName();
    EWCGQuality getQuality();
    WCGGSpriteIndex getIcon();
    WCGGTextureIndex getTexIcon();
    WCGGSpriteIndex getQualityIcon();
    EWCGItemType getItemType();
    bool isChip();
    EWCGCurrency getCurrencyType();
}

public interface _IShopProtoDeal
{
    void sendReqShopInfo();
    void sendReqShopGoodsListInfo();
    void sendReqBuyGoods(long _sid, int _buyNum);
    void sendReqBuyServerGoods(long _sId);
}

public interface _ISimpleTaskStatis
{
    EWCGBattleTaskType TaskType
    {
        get;
    }

    void checkIsDone(long _timeline);

    /// <summary>
    /// AllStep and CurStep are both long, as is the timeline passed to checkIsDone.
    /// </summary>
    long AllStep
    {
        get;
    }

    long CurStep
    {
        get;
    }
}

public interface _IVoiceInputChannel
{
    EWCGVoiceInputChannel channelType
    {
        get;
    }

    void onDoneDeal(WCGVoiceMsg _audio);
}

public interface _IWCGAutoAudioPlayInterface
{
    long setEnableAudio(long _resID);
    void setStopAudio(long _insAudioID);
}

public interface _IWCGInitRefObj
{
    /// <summary>
    /// The failure callback receives a Type, while the success callback takes nothing.
    /// </summary>
    void init(Action _call, Action<Type> _onFail);
}

public interface _IWCGLanguageSqliteInterface
{
    /// <summary>
    /// C# names are case sensitive, so GetLanguage and getLanguage are separate members; the second
    /// also takes format arguments through params.
    /// </summary>
    string GetLanguage(string _key);
    string getLanguage(string _langKey, params object[] _args);
}

public interface _IWCGMesItem
{
    void showMes();
    void discard();
}

public interface _IWCGPlayerBuffInterface
{
    string getLeftTime(long _buffID);
}

public interface _IWCGRndItem
{
    int rndChance
    {
        get;
    }
}

public interface _IWCGRndMaker
{
    int Random(int _range, long _timeline);
}

public interface _IWCGSDKCallbackDealer
{
    void onSuc(string _res);
    void onFail(int _errCode, string _res);
}

public interface _IWCGSDKToUnityCallbackDealer
{
    void sdkToUnity(string _jsonStr);
}

public interface _IWCGWildAudioInterface
{
    void regAudio(AudioSource _audioSource, EWCGWildAudioType _wildType);
    void unRegAudio(AudioSource _audioSource);
}
