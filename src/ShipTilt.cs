using UnityEngine;

/// <summary>
/// This script makes it possible to tilt the object the script is attached to based on player input.
/// </summary>

[AddComponentMenu("Exploration/Ship Tilt")]
public class ShipTilt : MonoBehaviour
{
	public ShipController control;
	public float degrees = 12f;

	Transform mTrans;

	void Start () { mTrans = transform; }

	void Update ()
	{
		if (control != null)
		{
			// Rolls in proportion to steering, e.g. steering 0.5 at 12 degrees gives 6 degrees.
			mTrans.localRotation = Quaternion.Euler(0f, 0f, control.steering * degrees);
		}
	}
}
