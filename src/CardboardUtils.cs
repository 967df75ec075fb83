using System;
using UnityEngine;

/// <summary>
/// Places points round the viewer from image coordinates u, v in 0..1, u across the image and v
/// from its top to its bottom.
/// </summary>
public class CardboardUtils
{
	/// <summary>
	/// Equirectangular image: u goes once round the horizon, starting ahead and turning right, v
	/// from straight up to straight down.
	/// </summary>
	public static Vector3 uv_to_spherical(float radius, float u, float v)
	{
		double yaw = u * 2 * Math.PI;
		double pitch = (0.5 - v) * Math.PI;
		return new Vector3((float)(radius * Math.Cos(pitch) * Math.Sin(yaw)), (float)(radius * Math.Sin(pitch)), (float)(radius * Math.Cos(pitch) * Math.Cos(yaw)));
	}

	/// <summary>
	/// Face 0 is ahead and each next face a quarter turn to the right; size is half the cube's
	/// edge.
	/// </summary>
	public static Vector3 uv_to_cube(float size, int face, float u, float v)
	{
		Vector3 on_front = new Vector3(size * (2 * u - 1), size * (1 - 2 * v), size);
		return Quaternion.Euler(0, face * 90, 0) * on_front;
	}
}
