using UnityEngine;

/// <summary>
/// Transform functions class
/// </summary>
public class TransformFunctions : MonoBehaviour {
	float move;
	float turn;

	bool leftPressed;
	bool rightPressed;
	bool upPressed;
	bool downPressed;
	bool notPressed;

	//Range from 0 to any number.
	/// <summary>
	/// The move speed.
	/// </summary>
	public float moveSpeed = 10.0f;

	//Range from 0 to any number.
	/// <summary>
	/// The turn speed.
	/// </summary>
	public float turnSpeed = 50.0f;

	/// <summary>
	/// Raises the left pressed event.
	/// </summary>
	public void OnLeftPressed(){
		leftPressed = true;
	}

	/// <summary>
	/// Raises the left un pressed event.
	/// </summary>
	public void OnLeftUnPressed(){
		leftPressed = false;
	}

	/// <summary>
	/// Raises the right pressed event.
	/// </summary>
	public void OnRightPressed(){
		rightPressed = true;
	}

	/// <summary>
	/// Raises the right un pressed event.
	/// </summary>
	public void OnRightUnPressed(){
		rightPressed = false;
	}

	/// <summary>
	/// Raises the up pressed event.
	/// </summary>
	public void OnUpPressed(){
		// set notPressed to false
		notPressed = false;

		// set upPressed to true
		upPressed = true;
	}

	/// <summary>
	/// Raises the up un pressed event.
	/// </summary>
	public void OnUpUnPressed(){
		// set upPressed to false
		upPressed = false;

		// set notPressed to true
		notPressed = true;
	}

	/// <summary>
	/// Raises the down pressed event.
	/// </summary>
	public void OnDownPressed(){
		// set notPressed to false
		notPressed = false;

		// set downPressed to true
		downPressed = true;
	}

	/// <summary>
	/// Raises the down un pressed event.
	/// </summary>
	public void OnDownUnPressed(){
		// set downPressed to false
		downPressed = false;

		// set notPressed to true
		notPressed = true;
	}

	// Update is called once per frame
	private void Update() {
		// Coasting runs only after an up or down button is released, and changes move by 0.1 each
		// frame, so with no deltaTime the slowdown depends on the frame rate.
		if (notPressed) {
			// move steps toward zero and stops there, without jumping over it.
			if (move > 0) {
				move = Mathf.MoveTowards (move, 0, 0.1f);

				// Same as the MoveTowards example, but scaled to simulate being
				// effected by speed
				transform.Translate (Vector3.forward * move * .1f);
			} else if (move < 0) {
				move = Mathf.MoveTowards (move, 0, 0.1f);

				// Same as the MoveTowards example, but scaled to simulate being
				// effected by speed
				transform.Translate (Vector3.forward * move * .1f);
			} else {
				notPressed = false;
			}
		}

		// Speed grows by 0.05 a frame up to moveSpeed and may go past it by one step; at 10 it
		// takes 200 frames to reach full speed.
		if (upPressed) {
			if (move < moveSpeed) {
				move = move + 0.05f;
			}

			// Same as the MoveTowards example, but scaled to simulate being
			// effected by speed
			transform.Translate (Vector3.forward * move * .1f);
		}

		// Vector3.back negated is forward, so moving with a negative move carries the object
		// backward.
		if (downPressed) {
			if (move > -moveSpeed) {
				move = move - 0.05f;
			}

			// Same as the MoveTowards example, but scaled to simulate being
			// effected by speed
			transform.Translate (-Vector3.back * move * .1f);
		}

		// Turning is scaled by the current move, so the buttons do nothing while stopped and turn
		// the other way when going backward.
		if (leftPressed) {
			// Rotate around the y axis
			transform.Rotate (Vector3.up, -move * .1f);
		}

		if (rightPressed) {
			// Rotate around the y axis
			transform.Rotate (Vector3.up, move * .1f);
		}

		// Move forward / backward
		if (Input.GetKey(KeyCode.UpArrow)) {
			// The arrow keys ignore move and use deltaTime, so they act alongside the buttons
			// without changing their speed.
			transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);
		}
		if (Input.GetKey(KeyCode.DownArrow)) {
			transform.Translate (-Vector3.forward * moveSpeed * Time.deltaTime);
		}

		// Turn left / right
		if (Input.GetKey(KeyCode.LeftArrow)) {
			transform.Rotate (Vector3.up, -turnSpeed * Time.deltaTime);
		}
		if (Input.GetKey(KeyCode.RightArrow)) {
			transform.Rotate (Vector3.up, turnSpeed * Time.deltaTime);
		}
	}
}
