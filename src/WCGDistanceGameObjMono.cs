/*
 * Hands its transform to WCGDistanceGameObjMgr in Awake; it is dropped unless a callback is
 * already set.
 */
using UnityEngine;

public class WCGDistanceGameObjMono : MonoBehaviour
{
    void Awake()
    {
        WCGDistanceGameObjMgr.instance.regObj(this.transform);
    }

    void Start()
    {
    }
}
