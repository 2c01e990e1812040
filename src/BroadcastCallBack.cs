/// <summary>
/// Callback taking any number of object arguments, including none, and returning nothing.
/// </summary>
public delegate void BroadcastCallBack(params object[] _objs);
