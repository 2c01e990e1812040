/*
 * Serializable mapping from one voice-input view state to the objects shown and hidden in it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

[Serializable]
public class EWCGVoiceInputStateShowData {

	public EWCGVoiceInputUIView state;
	public List<GameObject> showList;
	public List<GameObject> hideList;
}
