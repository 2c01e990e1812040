/*
 * Serializable record pairing race and AI identifiers with a group number.
 */
using UnityEngine;
[System.Serializable]
public class AIplayerInfo {
public long raceID;
public int groupID;
public long aiID;

}
