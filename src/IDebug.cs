/*
 * Contract for objects that expose a debug name and an OnGUI method.
 */
using UnityEngine;

public interface IDebug{
	string debugName { get; }
	void OnGUI();
}
