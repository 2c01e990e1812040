/*
 * Lazy singleton base for TD scenes: the first read of instance creates T, and each closed type T
 * keeps its own static instance.
 */
using UnityEngine;
using GarvaFen;

public abstract class _ATWCGBasicTDScene<T> : _AWCGBasicTDScene where T : _AWCGBasicTDScene, new()
{
    private static T _g_instance = default(T);

    protected _ATWCGBasicTDScene()
    {
    }

    public static T instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new T();
            }

            return _g_instance;
        }
    }
}
