using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This script makes the camera follow the centre of its targets, keeping the offset it had when it first saw them.
/// </summary>

[AddComponentMenu("Game/Game Camera")]
public class GameCamera : MonoBehaviour
{
	static List<Transform> mTargets = new List<Transform>();

	Transform mTrans;
	Vector3 mOffset;
	bool mHasOffset = false;

	static public void AddTarget (Transform t) { if (!mTargets.Contains(t)) mTargets.Add(t); }
	static public void RemoveTarget (Transform t) { mTargets.Remove(t); }

	void Start () { mTrans = transform; }

	void LateUpdate ()
	{
		if (mTargets.Count == 0) return;
		Vector3 centre = Vector3.zero;
		foreach (Transform t in mTargets) centre += t.position;
		centre = centre / mTargets.Count;

		if (!mHasOffset)
		{
			mOffset = mTrans.position - centre;
			mHasOffset = true;
		}
		mTrans.position = centre + mOffset;
	}
}
