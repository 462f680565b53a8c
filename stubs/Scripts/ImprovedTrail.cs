// Stand-in for the outside trail renderer script: no trail is drawn here, only its opacity is kept.
using UnityEngine;

public class ImprovedTrail : MonoBehaviour
{
	public float alpha = 1f;
}
