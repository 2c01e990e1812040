using UnityEngine;
using GarvaFen;
using UnityEngine.EventSystems;

/// <summary>
/// Has no behaviour; the Unity callbacks are empty.
/// </summary>
public class WCGGGUIMonoMapRemarkGrid: MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
