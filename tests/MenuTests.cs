/*
 * Drives the main menu (scene 0), the level list (scene 1) and the terrain choice with command
 * lines, then checks the loaded scene, saved prefs and which objects are shown. Each test calls
 * Boot, and Do feeds clicks, key holds and frame steps in order, so a click's scene change shows
 * only after a "frames" step.
 */
using UnityEngine;
using Xunit;

/// <summary>The boat picker, the play button, the level list and the terrain choice.</summary>
public class MenuTests : Play
{
	static Animation Anim (string name) => Obj(name).GetComponent<Animation>();

	[Fact]
	public void BoatPickerCyclesIgnoresFastPressesAndSavesTheBoat ()
	{
		// The second Left comes at once and is dropped: Boat4, reached by wrapping left from
		// Boat1, plays the selection clip while Boat3 stays still.
		Boot(0, "click MainMenu Left", "click MainMenu Left");
		Assert.Equal("Boat Animation", Anim("Boat4").clip);
		Assert.Equal("Boat Animation1", Anim("Boat1").clip);
		Assert.False(Anim("Boat3").isPlaying);
		Do("frames 120", "click MainMenu Right");
		Assert.Equal("Boat Animation", Anim("Boat1").clip);
		// After each 120-frame wait a press counts again, so two Rights go Boat4 to Boat1 to
		// Boat2, and Play saves 2 under "boat".
		Do("frames 120", "click MainMenu Right", "click MainMenu Play", "frames 1");
		Assert.Equal(2, PlayerPrefs.GetInt("boat"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EscapeQuitsFromTheMenu ()
	{
		Boot(0, "hold Escape", "frames 1");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PlayButtonOpensTheLevelList ()
	{
		Boot(0, "click MainMenuScript PlayButton", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void FirstLaunchOpensLevelOnePagesTurnAndALevelOpensTheMission ()
	{
		Boot(1);
		// Empty prefs are seeded with one open level, so level 2 still shows its lock.
		Assert.Equal(1, PlayerPrefs.GetInt("OpenLevels"));
		Assert.True(Shown("Lock2"));
		Do("click LevelSelection RightButton");
		Assert.True(Shown("Page2") && Shown("LeftArrow") && !Shown("Page1") && !Shown("RightArrow"));
		Do("click LevelSelection LeftButton");
		Assert.True(Shown("Page1") && Shown("RightArrow") && !Shown("Page2") && !Shown("LeftArrow"));
		Do("click LevelController GamePlay 3", "frames 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("3", Text("Mission"));
		Assert.True(Shown("Path3"));
	}

	[Fact]
	public void LocksFollowOpenLevelsCappedAtTwenty ()
	{
		PlayerPrefs.SetInt("OpenLevels", 3);
		Boot(1);
		Assert.False(Shown("Lock3"));
		Assert.True(Shown("Lock4"));
		PlayerPrefs.SetInt("OpenLevels", 25);
		// The 25 open levels are cut to 20; the click turns to page 2 so that Lock20 is on the
		// page in view when its absence is checked.
		Boot(1, "click LevelSelection RightButton");
		Assert.Equal(20, PlayerPrefs.GetInt("OpenLevels"));
		Assert.False(Shown("Lock20"));
	}

	[Theory]
	[InlineData("click LevelController Back")]
	[InlineData("click LevelSelection BackButton")]
	[InlineData("hold Escape")]
	public void LevelListGoesBackToTheMenu (string line)
	{
		Boot(1, line, "frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void OneLevelControllerIsKeptAndEscapeStepsBackOnlyFromTheListAndTheMission ()
	{
		Boot(1, "click LevelController Back", "frames 1", "click MainMenu Play", "frames 2");
		Assert.Single(Engine.Objects, o => o.name == "LevelController");
		// Escape is released after each step so that the next hold is a fresh press; from the
		// mission (scene 2) it returns to the list.
		Do("click LevelController GamePlay 1", "frames 1", "hold Escape", "frames 1", "release Escape");
		Assert.Equal(1, Application.loadedLevel);
		Do("click SceneSelection BoatTerrain", "frames 1", "hold Escape", "frames 1", "release Escape");
		Assert.Equal(3, Application.loadedLevel);
		// The menu has no earlier scene, and the output must not report a load of scene -1.
		Do("click GamePlayScript HomeButton", "frames 1", "hold Escape", "frames 1");
		Assert.DoesNotContain("Scene -1", output.ToString());
	}

	[Fact]
	public void TerrainChoiceLoadsItsSceneAndBackReloadsTheList ()
	{
		Boot(1, "click SceneSelection IslandTerrain");
		Assert.True(Shown("TerrainLoading"));
		Do("frames 1");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("Secen"));
		Boot(1, "click SceneSelection BoatTerrain", "frames 1");
		Assert.Equal(3, Application.loadedLevel);
		Boot(1);
		GameObject list = Obj("SceneSelection");
		Do("click SceneSelection BackButton", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		// Back reloads scene 1, so the list is a new object and its loading panel starts hidden.
		Assert.NotSame(list, Obj("SceneSelection"));
		Assert.False(Shown("TerrainLoading"));
	}
}
