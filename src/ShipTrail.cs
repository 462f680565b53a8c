using UnityEngine;

/// <summary>
/// This script adjusts the speed property of the ImprovedTrail based on the player's ship control's speed.
/// </summary>

[AddComponentMenu("Exploration/Ship Trail")]
[RequireComponent(typeof(ImprovedTrail))]
public class ShipTrail : MonoBehaviour
{
	public ShipController control;

	ImprovedTrail mTrail;

	void Start () { mTrail = GetComponent<ImprovedTrail>(); }

	void Update ()
	{
		if (control != null)
		{
			// Trail opacity follows ship speed directly, so a stopped ship leaves a faint trail.
			mTrail.alpha = control.speed;
		}
	}
}
