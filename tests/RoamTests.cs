/*
 * Starts the boat terrain through Roam or a mission through Mission, then drives the picked boat
 * with buttons, arrow keys and the mouse. The checks cover position, heading, ShipController's
 * speed and steering, hull tilt, wake, the pause panel, Camera.main and the water. The camera's
 * expected place is the centre of its targets plus (0, 15, -25).
 */
using UnityEngine;
using Xunit;

/// <summary>Free roam, stuck, driving, ShipController and GameCamera, and the water.</summary>
public class RoamTests : Play
{
	[Fact]
	public void FreeRoamShowsThePickedBoatPausesSwitchesCameraResetsAndGoesHome ()
	{
		Roam(2);
		Assert.True(Shown("Boat2") && Shown("Panel2") && !Shown("Boat1"));
		// Pausing stops time and goes through the ad call, which logs that no ad is shown.
		Do("click GamePlayScript pauseButton");
		Assert.True(Shown("PausePanel"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("no ad is shown", output.ToString());
		Do("click GamePlayScript ResumeButton");
		Assert.False(Shown("PausePanel"));
		Assert.Equal(1f, Time.timeScale);
		Do("click GamePlayScript CameraSwitch");
		Assert.Same(Obj("SecondaryCamera").GetComponent<Camera>(), Camera.main);
		Do("click GamePlayScript CameraSwitch");
		Assert.Same(Obj("MainCamera").GetComponent<Camera>(), Camera.main);
		Do("click GamePlayScript ResetButton");
		Assert.True(Shown("Loading"));
		Do("frames 1");
		Assert.Equal(3, Application.loadedLevel);
		Do("click GamePlayScript HomeButton", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void StuckTriggerFreezesTheBoatStopsItsControllerAndShowsReset ()
	{
		Roam(1);
		// The stuck zone makes the body kinematic and disables ShipController, leaving Reset as
		// the way on.
		Do("enter Boat1 Stuck", "frames 1");
		Assert.True(Obj("Boat1").GetComponent<Rigidbody>().isKinematic);
		Assert.False(Obj("Boat1").GetComponent<ShipController>().enabled);
		Assert.True(Shown("ResetButton"));
	}

	[Fact]
	public void DrivingButtonsAccelerateTurnAndCoast ()
	{
		Roam(1);
		Do("click Boat1 OnUpPressed", "frames 100");
		Assert.Equal(25.25f, At("Boat1").z, 0.1f);
		// Twenty frames of right turn swing the heading toward +x; with both buttons released the
		// boat still moves over 1 unit in 30 frames.
		Do("click Boat1 OnRightPressed", "frames 20", "click Boat1 OnRightUnPressed", "click Boat1 OnUpUnPressed");
		Assert.True(Obj("Boat1").transform.forward.x > 0.1f);
		Vector3 released = At("Boat1");
		Do("frames 30");
		Assert.True((At("Boat1") - released).magnitude > 1f);
	}

	[Fact]
	public void ArrowKeysDriveThroughBothTransformFunctionsAndShipController ()
	{
		Roam(1);
		Do("hold UpArrow", "frames 60");
		Assert.Equal(20f, At("Boat1").z, 0.05f);
		Do("release UpArrow", "hold LeftArrow", "frames 60");
		// Sixty frames of LeftArrow turn the heading about 110 degrees left, to sine -0.94 and
		// cosine -0.34.
		Near(new Vector3(-0.94f, 0f, -0.34f), Obj("Boat1").transform.forward);
	}

	[Fact]
	public void ShipControllerTakesSpeedAndSteeringFromArrowKeysWithTiltAndWake ()
	{
		Mission(1);
		ShipController control = Obj("Boat1").GetComponent<ShipController>();
		// Held keys give full speed and steering: in 60 frames the heading turns 60 degrees right,
		// the hull rolls 12 degrees about its local z and the wake is opaque.
		Do("hold UpArrow", "hold RightArrow", "frames 60");
		Assert.Equal(1f, control.speed);
		Assert.Equal(1f, control.steering);
		Near(new Vector3(0.87f, 0f, 0.5f), Obj("Boat1").transform.forward);
		Near(Quaternion.Euler(0, 0, 12) * Vector3.up, Obj("Hull1").transform.localRotation * Vector3.up, 0.01f);
		Assert.Equal(1f, Obj("Wake1").GetComponent<ImprovedTrail>().alpha);
		// Down alone gives speed 0 rather than a negative value, and the wake fades at once.
		Do("release UpArrow", "release RightArrow", "hold DownArrow", "frames 1");
		Assert.Equal(0f, control.speed);
		Assert.Equal(0f, control.steering);
		Assert.Equal(0f, Obj("Wake1").GetComponent<ImprovedTrail>().alpha);
	}

	[Fact]
	public void HeldMouseSteersTowardThePointOnTheWaterAtFullSpeed ()
	{
		Roam(1);
		ShipController control = Obj("Boat1").GetComponent<ShipController>();
		// With the mouse held, speed is full; the point at 400,300 lies ahead, giving steering
		// near 0, points to the right steer positive and to the left negative.
		Do("mouse 400 300", "hold Mouse0", "frames 1");
		Assert.Equal(1f, control.speed);
		Assert.Equal(0f, control.steering, 0.01f);
		Do("mouse 700 300", "frames 1");
		Assert.True(control.steering > 0.5f);
		Do("mouse 100 300", "frames 1");
		Assert.True(control.steering < -0.5f);
		Do("release Mouse0", "frames 1");
		Assert.Equal(0f, control.speed);
	}

	[Fact]
	public void GameCameraFollowsTheCentreOfItsTargetsAndDropsARemovedOne ()
	{
		Roam(1);
		GameObject second = Obj("Boat2");
		second.SetActive(true);
		second.transform.position = new Vector3(10, 0, 0);
		Do("frames 1");
		// Boat1 at the origin and Boat2 at (10, 0, 0) centre on (5, 0, 0), plus the offset;
		// disabling Boat2 drops it and the view returns over Boat1.
		Near(new Vector3(5, 15, -25), At("MainCamera"));
		second.SetActive(false);
		Do("frames 1");
		Near(new Vector3(0, 15, -25), At("MainCamera"));
	}

	[Fact]
	public void WaterFollowsTheCameraAtHeightZero ()
	{
		Roam(1);
		Do("hold UpArrow", "frames 60");
		Vector3 view = At("MainCamera");
		// Sixty frames forward put the boat at z 20 and the camera at -5; the water copies the
		// camera's x and z but keeps y at 0.
		Assert.Equal(-5f, view.z, 0.05f);
		Near(new Vector3(view.x, 0, view.z), At("Water"));
	}
}
