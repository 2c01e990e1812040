/*
 * Clears the child trail renderers found in Awake on every enable, so a reused effect starts
 * without leftover trails.
 */
using UnityEngine;

public class WCGSfxComponentList : MonoBehaviour {
    TrailRenderer[] trails;
    void Awake() {
        trails = gameObject.GetComponentsInChildren<TrailRenderer>();
    }
    void OnEnable(){
        for(int i=0;i<trails.Length;i++) 
            trails[i].Clear();
    }
}
