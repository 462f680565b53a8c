using UnityEngine;

/// <summary>
/// This script moves the ship by player input: speed from up/down, steering from left/right, or toward the mouse on the water while the left button is held.
/// </summary>

[AddComponentMenu("Exploration/Ship Controller")]
public class ShipController : MonoBehaviour
{
	public float topSpeed = 10f;
	public float turnSpeed = 60f;

	[HideInInspector] public float speed = 0f;
	[HideInInspector] public float steering = 0f;

	Transform mTrans;

	void Start () { mTrans = transform; }

	void Update ()
	{
		if (Input.GetMouseButton(0))
		{
			// Full speed, steering by the angle to the point on the water: 45 degrees or more turns fully.
			Vector3 dir = mTrans.InverseTransformDirection(Game.GetMouseWaterPosition() - mTrans.position);
			speed = 1f;
			steering = Mathf.Clamp(Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg / 45f, -1f, 1f);
		}
		else
		{
			speed = Mathf.Clamp01(Input.GetAxis("Vertical"));
			steering = Input.GetAxis("Horizontal");
		}
		mTrans.Rotate(Vector3.up, steering * turnSpeed * Time.deltaTime);
		mTrans.Translate(Vector3.forward * speed * topSpeed * Time.deltaTime);
	}
}
