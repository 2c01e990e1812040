/*
 * Serializable per-axis gyro tuning: on/off flag, sensitivity, displacement cap and direction
 * vector.
 */
using System;
using UnityEngine;

[Serializable]
public class Gyro3DSettings
{
	public bool enable;
	public float sensitivity;
    public float maxDistance;   //最大位移量
	public Vector2 directionVector;   //关联方向
}
