/*
 * Serialized tuning values for a particle effect; the defaults apply until they are set in the
 * inspector, and singleParticleInitTime starts at 0.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoBaseParticle : _AALBasicUIWndMono
{
    public float singleParticleInitTime;
    public int initScale = 2;
    public float maxR = 60;
    public float radius = 40;
    public float firstBurstAccSpeedTimeScale = 0.4f;
    public float firstFlyAccSpeedTimeScale = 1.0f;
    public float burstTime = 2f;
    public float flyTime = 2f;
}
