/*
 * In Start, copies testC's rotation to FaceCameraMgr when a camera is assigned.
 */
using UnityEngine;

public class WCGMonoTestFaceCamera : MonoBehaviour
{
    public Camera testC = null;

    public void Start()
    {
        if (null != testC && null != testC.transform)
        {
            FaceCameraMgr.instance.setRotation(testC.transform.rotation);
        }
    }
}
