using UnityEngine;

/// <summary>
/// This script keeps the water always underneath the player as the player moves.
/// </summary>
[AddComponentMenu("Game/Reposition Water")]
[ExecuteInEditMode]
public class RepositionWater : MonoBehaviour
{
	Transform mTrans;
	Transform mCamTrans;

	void Start ()
	{
		mTrans = transform;
		mCamTrans = Camera.main.transform;
	}
	
	void LateUpdate ()
	{
		if (mCamTrans != null)
		{
			Vector3 pos = mCamTrans.position;
			// Follows the camera across x and z but stays at height zero, in the editor too.
			pos.y = 0f;
			// Writes only when the camera has moved.
			if (mTrans.position != pos)
			{
				mTrans.rotation = Quaternion.identity;
				mTrans.position = pos;
			}
		}
	}
}
