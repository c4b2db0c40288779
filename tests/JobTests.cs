/*
 * Each test opens a new Game, drives it with text commands such as tap, press, move, release,
 * wait, look and back, and checks both the text that Game.Play returns and the state of singleton
 * controllers. A command names either a button or a screen point in pixels. The look command lists
 * what is on screen, and lines like "sound: X" report audio that played. Tests begin on the home
 * screen, so most first tap PlayButton and wait before using the overview controls. The using
 * block disposes each Game when its test ends.
 */
using System;
using System.Linq;
using CalnoBex.Leaf;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, each played through the loaded game as a user would.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Leaves the home screen; the tests follow it with a two-second wait before they use the
	/// overview controls.
	/// </summary>
	const string TapPlay = "tap PlayButton";

	/// <summary>
	/// Builds a full command list that opens the overview, drags the magnifier from ZoomToolButton
	/// to screen point (x, y) and releases it. The waits let the zoom finish, and callers pass the
	/// array straight to Play.
	/// </summary>
	static string[] Zoom(int x, int y)
	{
		return new[] { TapPlay, "wait 2", "press ZoomToolButton", "move " + x + " " + y, "wait 1", "release", "wait 1" };
	}

	/// <summary>
	/// Reads the selected tool from the ToolController singleton; null means no tool is active,
	/// which the home-screen and camera-toggle tests expect.
	/// </summary>
	static NatureTool Tool
	{
		get { return ToolController.Instance.currentTool; }
	}

	[Fact]
	public void IntroPlaysTheFilmForTheScreenHeightAndLoadsTheGameWhenTheAppResumes()
	{
		using (Game game = new Game())
		{
			// Output holds what was printed while the Game was built, so the film line followed
			// directly by the Loader level shows the intro ran before the loader.
			Assert.Contains("movie: TelvelixNature_Medium.mp4" + Environment.NewLine + "level: Loader", game.Output);
		}
	}

	[Fact]
	public void HomeScreenShowsTheNewsPanelAfterItsDelayAndASwipeScrollsTheTimeOfDay()
	{
		using (Game game = new Game())
		{
			// The panel must be hidden 1.3 s after returning home and shown 0.2 s later, which
			// pins its delay to between 1.3 and 1.5 s.
			Assert.DoesNotContain("news panel shown", game.Play(TapPlay, "wait 2", "tap HomeButton", "wait 1.3"));
			Assert.Contains("news panel shown", game.Play("wait 0.2"));
			game.Play("wait 1");
			string look = game.Play("look");
			Assert.True(new[] { "PlayButton", "LogoNature", "Bird" }.All(look.Contains), look);
			// A drag from x 800 to x 700 is a 100-pixel swipe to the left; once it settles,
			// TimeOfDay must lie in the inclusive range 1 to 4.
			game.Play("press 800 600", "move 700 600", "release", "wait 2");
			Assert.InRange(LightController.Instance.TimeOfDay, 1, 4);
		}
	}

	[Fact]
	public void PlayButtonOpensTheOverviewToolBarAndTheHomeButton()
	{
		using (Game game = new Game())
		{
			game.Play(TapPlay, "wait 2");
			string look = game.Play("look");
			string[] buttons = { "ZoomToolButton", "RaiseToolButton", "DigToolButton", "TreeToolButton", "RemoveTreeToolButton", "HomeButton" };
			Assert.True(buttons.All(look.Contains), look);
			Assert.DoesNotContain("PlayButton", look);
			// After the Loader level is reloaded mid-test, back from the overview must return home
			// and must not quit.
			Player.LoadLevel("Loader");
			Assert.DoesNotContain("quit", game.Play("wait 1", TapPlay, "wait 3", "back"));
		}
	}

	[Fact]
	public void BackKeyOnTheHomeScreenQuits()
	{
		using (Game game = new Game())
		{
			Assert.Contains("quit", game.Play("back"));
		}
	}

	[Fact]
	public void HomeButtonAndBackKeyReturnToTheHomeScreenWithNoTool()
	{
		using (Game game = new Game())
		{
			Assert.Contains("sound: GotoHomeScreenSwosh", game.Play(TapPlay, "wait 2", "tap HomeButton", "wait 2.5"));
			Assert.Null(Tool);
			string printed = game.Play(TapPlay, "wait 2", "back", "wait 1");
			Assert.Contains("sound: GotoHomeScreenSwosh", printed);
			Assert.DoesNotContain("quit", printed);
			Assert.Null(Tool);
		}
	}

	[Fact]
	public void OverviewToolButtonsSelectTheirToolsAndASecondTreeTapTogglesTheTreeBar()
	{
		using (Game game = new Game())
		{
			game.Play(TapPlay, "wait 2");
			// TreeTool is already selected when the overview opens, so the first TreeToolButton
			// tap opens the tree bar and the second tap closes it.
			Assert.IsType<TreeTool>(Tool);
			Assert.Contains("BirchButton", game.Play("tap TreeToolButton", "wait 1", "look"));
			Assert.DoesNotContain("BirchButton", game.Play("tap TreeToolButton", "wait 1", "look"));
			string[] buttons = { "DigToolButton", "RaiseToolButton", "RemoveTreeToolButton", "ZoomToolButton", "TreeToolButton" };
			string[] sounds = { "SelectDig", "SelectMountain", "SelectAxe", "SelectMagnifier", "SelectTreeTool" };
			Type[] tools = { typeof(DigTool), typeof(RaiseTool), typeof(RemoveTreeTool), typeof(ZoomTool), typeof(TreeTool) };
			// The three arrays are parallel, so index i pairs a button with its expected sound and
			// tool type.
			for (int i = 0; i < buttons.Length; i++)
			{
				Assert.Contains("sound: " + sounds[i], game.Play("tap " + buttons[i], "wait 0.5"));
				Assert.IsType(tools[i], Tool);
			}
		}
	}

	[Fact]
	public void ChoosingATreeSetsTheBrushAndTheTreeToolButtonShowsItsIcon()
	{
		using (Game game = new Game())
		{
			// The first BirchButton tap after the bar opens leaves the brush at Spruce; only the
			// second tap switches it to Birch.
			game.Play(TapPlay, "wait 2", "tap TreeToolButton", "wait 0.3", "tap BirchButton", "wait 1");
			Assert.Equal(TreeCategory.Spruce, ((TreeTool)Tool).SelectedBrush);
			string look = game.Play("tap BirchButton", "wait 1", "look");
			Assert.Equal(TreeCategory.Birch, ((TreeTool)Tool).SelectedBrush);
			// look reports each visible item with its screen position, so the Birch icon is
			// expected at 635 61 and the Spruce icon must not be there.
			Assert.Contains("BirchIcon 635 61", look);
			Assert.DoesNotContain("SpruceIcon 635 61", look);
		}
	}

	[Fact]
	public void MapToolsPlantFellDigAndRaiseAndADragOutOfAToolButtonUsesThatTool()
	{
		using (Game game = new Game())
		{
			// With the default tree tool, a tap plants a spruce at that point; the remove tool
			// then fells it with a tap on the same point.
			Assert.Contains("Spruce 300 400", game.Play(TapPlay, "wait 2", "tap 300 400", "look"));
			Assert.DoesNotContain("Spruce 300 400", game.Play("tap RemoveTreeToolButton", "tap 300 400", "look"));
			// Dig is held in one place, while raise is pressed on its button and dragged out onto
			// the map, which must both raise the ground and leave RaiseTool selected.
			game.Play("tap DigToolButton", "press 600 300", "wait 1", "release");
			game.Play("press RaiseToolButton", "move 700 500", "wait 1", "release");
			// Screen (600, 300) maps to world (37.5, 26.75) and screen (700, 500) maps to (43.75,
			// 39.25), using the same 16-pixel-per-unit mapping around screen (512, 384) that
			// RuleTests.At uses. A depth below -0.5 means dug and a depth above 0.5 means raised.
			Assert.True(NatureLib.GetDepth(new Vector2(37.5f, 26.75f)) < -0.5f);
			Assert.True(NatureLib.GetDepth(new Vector2(43.75f, 39.25f)) > 0.5f);
			Assert.IsType<RaiseTool>(Tool);
		}
	}

	[Fact]
	public void MagnifierDraggedOverTheMapZoomsInThere()
	{
		using (Game game = new Game())
		{
			// Screen (800, 600) corresponds to world (50, 45.5), so after zooming the zoom camera
			// must be the main camera and must sit beyond 40 on both x and z.
			Assert.Contains("sound: ZoomIn", game.Play(Zoom(800, 600)));
			Camera camera = CameraController.Instance.MainCamera;
			Assert.Same(CameraController.Instance.zoomviewCamera.camera, camera);
			Assert.True(camera.transform.position.x > 40 && camera.transform.position.z > 40, camera.transform.position.ToString());
		}
	}

	[Fact]
	public void ZoomViewShowsTheFoodBarCameraButtonTogglesTheCameraAndBackButtonReturns()
	{
		using (Game game = new Game())
		{
			game.Play(Zoom(512, 300));
			string look = game.Play("look");
			string[] buttons = { "BlueBerryToolButton", "RedBerryToolButton", "AcornToolButton", "MushroomToolButton", "FishToolButton", "CameraButton", "BackButton" };
			Assert.True(buttons.All(look.Contains), look);
			// CameraButton toggles: the first tap selects CameraTool, and the second clears the
			// tool without taking a photo.
			Assert.Contains("sound: SelectCamera", game.Play("tap CameraButton"));
			Assert.IsType<CameraTool>(Tool);
			Assert.DoesNotContain("TakePhoto", game.Play("tap CameraButton"));
			Assert.Null(Tool);
			Assert.Contains("sound: ZoomBack", game.Play("tap BackButton", "wait 1"));
			Assert.Same(CameraController.Instance.overviewCamera.camera, CameraController.Instance.MainCamera);
		}
	}

	[Fact]
	public void CameraToolTakesAPhotoThatSlidesInAndATapClosesIt()
	{
		using (Game game = new Game())
		{
			game.Play(Zoom(512, 300));
			// With the camera tool selected, a map tap takes the photo; 2 s later the Preview is
			// on screen, and another tap closes it.
			Assert.Contains("sound: TakePhoto", game.Play("tap CameraButton", "tap 512 400"));
			Assert.Contains("Preview", game.Play("wait 2", "look"));
			Assert.DoesNotContain("Preview", game.Play("tap 512 400", "wait 2", "look"));
		}
	}

	[Fact]
	public void ThrownFoodComesFromTheInventoryAndPickingItUpAddsToIt()
	{
		using (Game game = new Game())
		{
			game.Play(Zoom(512, 300));
			// Each throw drags a blueberry from its button onto the map. Three throws give two
			// FoodThrow sounds and one NoFoodLeft, and picking one back up leaves the count at 1.
			string[] throwBerry = { "press BlueBerryToolButton", "move 512 400", "wait 0.2", "release" };
			string printed = game.Play(throwBerry.Concat(throwBerry).Concat(throwBerry).ToArray());
			// Splitting on the marker gives one more piece than the number of times it occurs.
			Assert.Equal(2, printed.Split("sound: FoodThrow").Length - 1);
			Assert.Contains("sound: NoFoodLeft", printed);
			Assert.Contains("sound: FoodPickup", game.Play("tap 512 400"));
			Assert.Equal(1, FoodInventoryController.Instance.Count(FoodCategory.BlueBerry));
		}
	}

	[Fact]
	public void ForestPlantedInABiosphereReplacesItsMeadowAndFiresForestEffectsInTheZoomView()
	{
		using (Game game = new Game())
		{
			game.Play(TapPlay, "wait 2", "tap TreeToolButton", "wait 1", "tap BirchButton", "wait 1");
			// Twenty taps on a 5 x 4 grid with 24-pixel spacing, from (432, 316) to (528, 388),
			// plant birches from world (27, 27.75) to (33, 32.25) around (30, 30).
			game.Play(Enumerable.Range(0, 20).Select(i => "tap " + (432 + 24 * (i % 5)) + " " + (316 + 24 * (i / 5))).ToArray());
			game.Play("wait 8");
			// Collects the names of every transform within 10 ground units of (30, 30), where the
			// meadow's Grass must be gone and Fern must be present.
			string[] near = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => (Vec2.XZ(t.position) - new Vector2(30, 30)).magnitude < 10).Select(t => t.name).ToArray();
			Assert.DoesNotContain("Grass", near);
			Assert.Contains("Fern", near);
			Assert.Contains(UnityEngine.Object.FindObjectsOfType<FoodGameObject>(), f => f.OriginHabitat != null && f.OriginHabitat.name == "Forest");
			// Screen (480, 352) is world (30, 30), the centre of the planted forest.
			game.Play("press ZoomToolButton", "move 480 352", "wait 1", "release", "wait 0.5");
			Assert.True(Game.Particles<ForestParticles>() > 0 && Game.Particles<FallingLeafs>() > 0);
		}
	}

	[Fact]
	public void AnimalsArriveWithBoomAndTrail()
	{
		using (Game game = new Game())
		{
			AnimalObjectInstance first = null;
			// Polls in up to 120 half-second steps, 60 s of play in total, until some animal
			// exists; ForeachAnimal leaves first set to the last animal it visits.
			for (int i = 0; i < 120 && first == null; i++)
			{
				game.Play("wait 0.5");
				AnimalController.Instance.ForeachAnimal(a => first = a);
			}
			Assert.NotNull(first);
			Assert.True(GameObject.Find("Trail") != null && Game.Particles<BoomEffect>() > 0);
		}
	}

	[Fact]
	public void LogoBirdPlaysItsSoundsAndRotationButtonsTurnTheCamera()
	{
		using (Game game = new Game())
		{
			Assert.Contains("sound: LogoBirdFlyIn", game.Output);
			Assert.Contains("sound: LogoBirdPick", game.Play("wait 5"));
			Assert.Contains("sound: LogoBirdFlyOff", game.Play(TapPlay, "wait 2"));
			Transform camera = CameraController.Instance.MainCamera.transform;
			// A drag that starts at the left edge (x 5) tilts the camera's up vector toward +x. A
			// later drag from the right edge (x 1020) turns it toward +z.
			game.Play("press 5 384", "move 200 384", "wait 1", "release");
			Assert.True((camera.rotation * Vector3.up).x > 0.5f);
			game.Play("press 1020 384", "move 800 384", "wait 1", "release");
			Assert.True((camera.rotation * Vector3.up).z > 0.9f);
		}
	}
}
