using System.Collections.Generic;

/// <summary>
/// A message board keyed by _TKey: callbacks are registered for a key and each message sent with
/// that key calls them, in the order they were registered, with the message's arguments. The one
/// board of a class is its WCGSingleton instance.
/// </summary>
public abstract class BaseSend<_TKey, _TSelf> where _TSelf : BaseSend<_TKey, _TSelf>, new()
{
    private Dictionary<_TKey, BroadcastCallBack> _m_dicCallBacks;

    public static _TSelf instance
    {
        get { return WCGSingleton<_TSelf>.instance; }
    }

    /// <summary>
    /// The comparer the message table is keyed with.
    /// </summary>
    protected abstract IEqualityComparer<_TKey> _createComparer();

    private Dictionary<_TKey, BroadcastCallBack> _callBacks
    {
        get
        {
            if (null == _m_dicCallBacks)
                _m_dicCallBacks = new Dictionary<_TKey, BroadcastCallBack>(_createComparer());

            return _m_dicCallBacks;
        }
    }

    public void BaseRegisterMsg(_TKey _type, BroadcastCallBack _callback)
    {
        if (null == _callback)
            return;

        BroadcastCallBack callbacks = null;
        _callBacks.TryGetValue(_type, out callbacks);
        _callBacks[_type] = callbacks + _callback;
    }

    public void BaseUnregisterMsg(_TKey _type, BroadcastCallBack _callback)
    {
        BroadcastCallBack callbacks = null;
        if (!_callBacks.TryGetValue(_type, out callbacks))
            return;

        callbacks -= _callback;
        if (null == callbacks)
            _callBacks.Remove(_type);
        else
            _callBacks[_type] = callbacks;
    }

    /// <summary>
    /// Calls the callbacks registered for _type when the message is sent; a key with none does
    /// nothing.
    /// </summary>
    public void BaseSendMsg(_TKey _type, params object[] _objs)
    {
        BroadcastCallBack callbacks = null;
        if (!_callBacks.TryGetValue(_type, out callbacks) || null == callbacks)
            return;

        callbacks(_objs);
    }
}
