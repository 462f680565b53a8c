using UnityEngine;

/// <summary>
/// Game script provides a universal function to get the mouse's world position.
/// </summary>

public static class Game
{
	/// <summary>
	/// Get the mouse's world position assuming the ground is at 0,0,0.
	/// </summary>

	static public Vector3 GetMouseWaterPosition ()
	{
		return GetMouseWaterPosition(Camera.main);
	}

	/// <summary>
	/// Get the mouse's world position assuming the ground is at 0,0,0.
	/// </summary>

	static public Vector3 GetMouseWaterPosition (Camera cam)
	{
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
	    // Intersects the mouse ray with the plane y = 0. A ray parallel to the water divides by
	    // zero.
	    return ray.origin - ray.direction * (ray.origin.y / ray.direction.y);
	}
}
