/*
 * Plays parking missions picked from the level list and checks the countdown, course markers,
 * parking bar, win and loss dialogs, crash, pause menu, cameras and floating. The traced timings
 * fit one frame being 1/60 s: 90 frames leave 28.5 of level 1's 30 seconds, shown as "00 : 28".
 * Mission spends one frame loading and PassMarkers two, which the totals below include.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A parking mission from set-up to win or crash. Level n lasts 20 + 10n seconds.</summary>
public class MissionTests : Play
{
	[Fact]
	public void MissionPlacesThePickedBoatOnTheLevelStartWithItsRoute ()
	{
		Mission(4, 3);
		Assert.True(Shown("Boat3"));
		Assert.False(Shown("Boat1"));
		Near(new Vector3(-77.8f, 47f, -287.7f), At("Boat3"));
		Near(new Vector3(1, 0, 0), Obj("Boat3").transform.forward);
		Assert.True(Shown("Path4"));
		Assert.Equal("4", Text("Mission"));
		// Level 4 allows 20 + 40 = 60 seconds, shown unpadded as "1:0".
		Assert.Equal("1:0", Text("FailedTargetTime"));
		Assert.Equal(": 4", Text("WinMissionNumber"));
	}

	[Fact]
	public void UnsetBoatPrefFallsBackToTheFirstModel ()
	{
		Mission(1);
		Assert.True(Shown("Boat1"));
	}

	[Fact]
	public void CountdownShowsTimeSwapsStarsEachThirdAndLosesAtZero ()
	{
		Mission(1);
		Do("frames 90");
		Assert.Equal("00 : 28", Text("Time"));
		// At 690 frames (11.5 s) the first third of 30 s has passed and the stars move on; at 1290
		// frames (21.5 s) the second third has passed and the clock turns red.
		Do("frames 600");
		Assert.True(!Shown("Star1") && Shown("Star7") && Shown("Star3"));
		Assert.NotEqual(Color.red, Obj("Time").GetComponent<UnityEngine.UI.Text>().color);
		Do("frames 600");
		Assert.True(!Shown("Star3") && Shown("Star9") && Shown("Star5"));
		Assert.Equal(Color.red, Obj("Time").GetComponent<UnityEngine.UI.Text>().color);
		Do("frames 300");
		PassMarkers();
		// About 1592 frames (26.5 s) have run, so time runs out some 208 frames into parking, well
		// before the bar fills: the mission is lost.
		Do("enter Boat1 Parking1", "enter Boat1 Parking2", "frames 700");
		Assert.True(!Shown("Star5") && Shown("Star11"));
		Assert.True(Shown("LoseDialog") && !Shown("WinDialog"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesResumeRestartNextAndExitWork ()
	{
		Mission(1);
		// Pausing holds the clock at 28 for 120 frames; 60 frames after Resume, 2.5 s have gone
		// and it reads 27.
		Do("frames 90", "click _Config paused", "frames 120");
		Assert.True(Shown("PauseDialog"));
		Assert.Equal("00 : 28", Text("Time"));
		Do("click _Config Resume", "frames 60");
		Assert.False(Shown("PauseDialog"));
		Assert.Equal("00 : 27", Text("Time"));
		Do("click _Config Restart");
		Assert.True(Shown("Loading"));
		Do("frames 1", "frames 30");
		Assert.Equal("00 : 29", Text("Time"));
		Do("click _Config Next", "frames 1");
		Assert.Equal("2", Text("Mission"));
		Assert.True(Shown("Path2"));
		Do("click _Config paused", "click _Config Exit", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Mission(20);
		// Next from the last level, 20, wraps round to level 1.
		Do("click _Config Next", "frames 1");
		Assert.Equal("1", Text("Mission"));
	}

	[Fact]
	public void CameraViewsLeaveOnlyTheirOwnCameraOn ()
	{
		Mission(1);
		string[] cameras = { "MainCamera", "InSideCamera", "FrontCamera", "TopCamera" };
		foreach (var (view, camera) in new[] { ("InSideCameraView", "InSideCamera"), ("FrontCameraView", "FrontCamera"), ("TopCameraView", "TopCamera"), ("BackCameraView", "MainCamera") })
		{
			Do("click _Config " + view);
			Assert.Equal(new[] { camera }, cameras.Where(Shown));
		}
	}

	[Fact]
	public void EachPlanePassedShowsTheNextMarker ()
	{
		Mission(1);
		Assert.True(Shown("Marker1") && !Shown("Marker2"));
		Do("enter Boat1 Plane", "frames 1");
		Assert.True(Shown("Marker2") && !Shown("ParkingSpot"));
		Assert.Equal(0, Obj("Marker1").transform.childCount);
		Do("enter Boat1 Plane", "frames 1");
		Assert.True(Shown("ParkingSpot"));
	}

	[Fact]
	public void ParkingFillsThenWinsShowsTimesUnlocksAndStopsTime ()
	{
		Mission(1);
		PassMarkers();
		Do("enter Boat1 Parking1", "enter Boat1 Parking2", "frames 100");
		Assert.True(Shown("ParkingBar"));
		// With the boat in both zones the bar grows about 0.002 a frame: 0.2 after 100 frames,
		// full near 500.
		Assert.Equal(0.2f, Obj("ParkingFill").transform.localScale.x, 0.01f);
		Do("frames 410");
		Assert.True(Shown("WinDialog") && !Shown("ParkingBar"));
		Assert.Contains("no ad is shown", output.ToString());
		// The win comes at 1 + 2 + 510 = 513 frames (8.55 s), leaving 21.45 of 30 seconds, shown
		// as "0:21" and stored as the first best.
		Assert.Equal("0:21", Text("YourTime"));
		Assert.Equal("0:21", Text("WinBestTime"));
		Assert.Equal(2, PlayerPrefs.GetInt("OpenLevels"));
		Do("frames 240");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("0:21", Text("YourTime"));
		Assert.Equal("70", Text("Score"));
	}

	[Fact]
	public void WinUnlocksOnlyFromTheHighestOpenLevelKeepsTheBestTimeAndBlocksACrashAndTheTimeOut ()
	{
		PlayerPrefs.SetInt("OpenLevels", 3);
		PlayerPrefs.SetInt("BestScore_1", 100);
		Mission(1);
		PassMarkers();
		// The win comes at 1713 frames with 1.45 s left; the later hit and the 30-second limit,
		// passed 87 frames after, change nothing.
		Do("frames 1200", "enter Boat1 Parking1", "enter Boat1 Parking2", "frames 510", "hit Boat1 Path1", "frames 120");
		// Level 1 is below the highest open level, 3, so nothing unlocks, and the stored best of
		// 100 outranks 1.45 and shows as "1:40".
		Assert.Equal(3, PlayerPrefs.GetInt("OpenLevels"));
		Assert.Equal(100, PlayerPrefs.GetInt("BestScore_1"));
		Assert.Equal("1:40", Text("WinBestTime"));
		Assert.False(Shown("Crash") || Shown("LoseDialog"));
	}

	[Fact]
	public void ParkingZonesDrainAfterLeavingNeedBothAndTheSphereWinsAlone ()
	{
		Mission(1);
		PassMarkers();
		// After one zone is left the bar drains at its filling rate: 0.2 falls to 0.1 in 50 frames
		// and is gone within 60 more.
		Do("enter Boat1 Parking1", "enter Boat1 Parking2", "frames 100", "exit Boat1 Parking2", "frames 50");
		Assert.Equal(0.1f, Obj("ParkingFill").transform.localScale.x, 0.01f);
		Do("frames 60");
		Assert.False(Shown("ParkingBar"));
		Do("exit Boat1 Parking1", "enter Boat1 Parking1", "frames 100");
		Assert.Equal(0f, Obj("ParkingFill").transform.localScale.x, 0.01f);
		Mission(2);
		PassMarkers();
		// In level 2 the sphere zone alone fills the bar and wins.
		Do("enter Boat1 Sphere", "frames 640");
		Assert.True(Shown("WinDialog"));
		Assert.Equal(2, PlayerPrefs.GetInt("OpenLevels"));
		Assert.Equal("34", Text("Score"));
	}

	[Fact]
	public void FirstHitPlaysTheCrashThenTheLossWithTheBestTime ()
	{
		PlayerPrefs.SetInt("BestScore_1", 125);
		Mission(1);
		PassMarkers();
		Do("enter Boat1 Parking1", "enter Boat1 Parking2", "frames 400", "hit Boat1 Path1", "frames 1");
		Assert.True(Shown("Crash") && Obj("Crash").GetComponent<Animation>().isPlaying);
		Do("frames 90");
		Assert.True(!Shown("Crash") && Shown("LoseDialog"));
		Assert.Equal("2:5", Text("FailedBestTime"));
		// After the loss a hit brings no new crash, and parking never completes although 991
		// frames have passed since the boat entered the zones.
		Do("hit Boat1 Path1", "frames 500");
		Assert.False(Shown("Crash") || Shown("WinDialog"));
		Do("click _Config MainMenu", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void BoatFloatsAtWaterLevelAndFallsFreelyFromAbove ()
	{
		Mission(1);
		Do("frames 300");
		Assert.Equal(47f, At("Boat1").y, 0.01f);
		Obj("Boat1").transform.position += new Vector3(0, 5, 0);
		Do("frames 10");
		// Lifted 5 above the water, the boat falls freely: 10 frames of 1/60 s at 9.81 give 9.81/6
		// downward.
		Assert.Equal(-9.81f / 6, Obj("Boat1").GetComponent<Rigidbody>().velocity.y, 0.01f);
		Do("frames 1200");
		Assert.Equal(47f, At("Boat1").y, 0.2f);
	}
}
