using UnityEngine;

/// <summary>
/// This class provides basic implementation for a floating object. Simply attach this to your boat and make sure the water level matches.
/// </summary>

public class Floater : MonoBehaviour
{
	public float waterLevel = 0;	// y coordinate of water level, typically 0.
	public float floatHeight;	// distance to where buoyancy equates to 1x gravity. That means that at waterLevel==floatHeight, velocity change will be 0.
	public Vector3 buoyancyCentreOffset;  //allows the centre of buoyancy to be moved. no matter what, the object will always want to surface upwards though, so maybe rotation is not such a good idea.
	public float bounceDamp;		//1 = maximum damping. 0 = no damping.
	
	void FixedUpdate () {
		Vector3 actionPoint = transform.position + transform.TransformDirection(buoyancyCentreOffset);
		// Equals 1 at water level and 0 at floatHeight above it, e.g. floatHeight 2 and 1 unit up
		// gives 0.5.
		float forceFactor = 1.0f - ((actionPoint.y - waterLevel) / floatHeight);
		
		if (forceFactor > 0.0f) {
			// Rising velocity reduces lift, which damps bobbing. No force is added above
			// floatHeight.
			Vector3 uplift = -Physics.gravity * (forceFactor - GetComponent<Rigidbody>().velocity.y * bounceDamp);
			GetComponent<Rigidbody>().AddForceAtPosition (uplift, actionPoint);
		}
	}
}
