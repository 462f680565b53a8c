using UnityEngine;

/// <summary>
/// This script lets you activate/deactivate or enable or disable adding this object to the game camera's list of targets without deactivating this script altogether.
/// </summary>

[AddComponentMenu("Game/Camera Target")]
public class GameCameraTarget : MonoBehaviour
{
	public void Activate (bool val)
	{
		if (val) GameCamera.AddTarget(transform);
		else GameCamera.RemoveTarget(transform);
	}

	/// <summary>
	/// Enabling or disabling the component adds or removes this transform from the camera targets.
	/// </summary>
	void OnEnable () { Activate(true); }
	void OnDisable () { Activate(false); }
}
