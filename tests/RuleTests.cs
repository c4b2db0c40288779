/*
 * Game rules are checked both through played commands and by calling BioSphere, AnimalController
 * and other singletons directly. At converts world ground coordinates to screen points, and Hold
 * and Sweep use it to dig, raise or plant at known world spots. Sphere, Fits, Population, Spawn
 * and Skin build a biosphere over a world point, test a HabitatSO against it, and create
 * populations that reuse the first configured population's animals. They then spawn those animals
 * into a sphere and read back an animal's overview material. Fits and Spawn run the array form of
 * Evaluate before each habitat check or spawn.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Opens the overview and drags the magnifier to screen (512, 300), which is world (32, 26.75).
	/// </summary>
	static readonly string[] ZoomIn = { "tap PlayButton", "wait 2", "press ZoomToolButton", "move 512 300", "wait 1", "release", "wait 1" };

	static string At(float x, float z)
	{
		// Maps world (x, z) to screen pixels at 16 pixels per unit, with world (32, 32) at screen
		// (512, 384); for example, (26, 30) gives "416 352". InvariantCulture keeps a decimal
		// point in fractional results.
		return string.Format(CultureInfo.InvariantCulture, "{0} {1}", 512 + (x - 32) * 16, 384 + (z - 32) * 16);
	}

	static string[] Hold(string tool, float x, float z, int seconds)
	{
		// Selects the tool, then holds it at one world point for the given number of seconds.
		return new[] { "tap " + tool, "press " + At(x, z), "wait " + seconds, "release" };
	}

	/// <summary>
	/// Drags the tool over a 3 x 3 grid of points 4 units apart around (x, z), holding each for seconds.
	/// </summary>
	static string[] Sweep(string tool, float x, float z, int seconds)
	{
		// For i from 0 to 8, i % 3 steps x and i / 3 steps z, so the drag runs row by row from
		// (x-4, z-4) to (x+4, z+4).
		string[] grid = Enumerable.Range(0, 9).SelectMany(i => new[] { "move " + At(x - 4 + i % 3 * 4, z - 4 + i / 3 * 4), "wait " + seconds }).ToArray();
		return new[] { "tap " + tool, "press " + At(x, z) }.Concat(grid).Concat(new[] { "release" }).ToArray();
	}

	static BioSphere Sphere(float x, float z, float radius = 10)
	{
		// The values 3 and true are passed as they stand, and Start runs before the sphere is
		// returned, so every caller gets a started sphere.
		BioSphere sphere = new BioSphere(new Vector2(x, z), radius, 3, true);
		sphere.Start();
		return sphere;
	}

	static bool Fits(BioSphere sphere, Action<HabitatSO> set)
	{
		// Creates a fresh HabitatSO and lets the caller set its thresholds. It then refreshes the
		// sphere with empty population and sub-foliage arrays and returns whether the habitat
		// matches.
		HabitatSO habitat = ScriptableObject.CreateInstance<HabitatSO>();
		set(habitat);
		AnimalPopulationInstance[] populations = new AnimalPopulationInstance[0];
		SubFoilageHabitat[] habitats = new SubFoilageHabitat[0];
		sphere.Evaluate(ref populations, ref habitats);
		return sphere.Evaluate(habitat);
	}

	static AnimalPopulationInstance Population(Action<AnimalPopulation> set)
	{
		AnimalPopulation population = ScriptableObject.CreateInstance<AnimalPopulation>();
		// New populations borrow the animal list of the first configured population, so set
		// changes only the rule under test.
		population.Animals = BioSphereController.Instance.Populations[0].Animals;
		set(population);
		return new AnimalPopulationInstance(population);
	}

	static void Spawn(BioSphere sphere, AnimalPopulationInstance population, int times)
	{
		AnimalPopulationInstance[] populations = { population };
		SubFoilageHabitat[] habitats = new SubFoilageHabitat[0];
		// Each round re-evaluates the sphere with only this population, then asks the sphere to
		// spawn at its centre; the caps, not the round count, limit how many animals appear.
		for (int i = 0; i < times; i++)
		{
			sphere.Evaluate(ref populations, ref habitats);
			sphere.SpawnAnimals(population, Vec2.XYZ(sphere.Position));
		}
	}

	static Material Skin(AnimalPopulationInstance population)
	{
		// Returns the shared material of the overview model of the last visited animal from this
		// population, or null if it has none.
		Material skin = null;
		AnimalController.Instance.ForeachAnimal(a =>
		{
			if (a.PopulationInstance == population)
			{
				skin = a.animalGameObject.OverViewVersion.GetComponent<Renderer>().sharedMaterial;
			}
		});
		return skin;
	}

	[Fact]
	public void GroundSharesDecideTheHabitat()
	{
		using (Game game = new Game())
		{
			BioSphere sphere = Sphere(30, 30);
			Assert.True(Fits(sphere, h => h.MidPercent = 1));
			game.Play("tap PlayButton", "wait 2");
			// Digs at world (26, 30) for 10 s and raises at (35, 30) for 12 s, both inside the
			// radius-10 sphere at (30, 30), so it gains water and mountain shares and stops
			// matching pure mid ground.
			game.Play(Hold("DigToolButton", 26, 30, 10).Concat(Hold("RaiseToolButton", 35, 30, 12)).ToArray());
			Assert.True(Fits(sphere, h => { h.WaterPercent = 0.1f; h.MountainPercent = 0.05f; }));
			Assert.False(Fits(sphere, h => h.MidPercent = 1));
		}
	}

	[Fact]
	public void DugLakeGrowsTheShoreWithWaterRingsAndARaisedMountainSnowsInTheZoomView()
	{
		using (Game game = new Game())
		{
			game.Play("tap PlayButton", "wait 2");
			// Sweeping the dig tool around (50, 30) makes a lake, whose shore must hold reeds,
			// fish food and water rings 5 s later.
			game.Play(Sweep("DigToolButton", 50, 30, 4));
			game.Play("wait 5");
			Assert.Contains(UnityEngine.Object.FindObjectsOfType<SubFoilageObject>(), o => o.name == "Reed");
			Assert.Contains(UnityEngine.Object.FindObjectsOfType<FoodGameObject>(), f => f.Category == FoodCategory.Fish);
			Assert.True(Game.Particles<WaterRingEffect>() > 0);
			game.Play(Sweep("RaiseToolButton", 50, 50, 8));
			// Zooms over the swept raise at (50, 50) to look for snow particles.
			game.Play("press ZoomToolButton", "move " + At(50, 50), "wait 1", "release", "wait 0.5");
			Assert.True(Game.Particles<SnowEffect>() > 0);
		}
	}

	[Fact]
	public void TreeSharesAndTreeDensityDecideTheHabitat()
	{
		using (Game game = new Game())
		{
			game.Play("tap PlayButton", "wait 2", "tap TreeToolButton", "wait 1", "tap BirchButton");
			// Plants five birches along z 30 and, after switching to oak, five oaks along z 24,
			// both from x 26 to 30, all within 10 units of (30, 30).
			game.Play(Enumerable.Range(0, 5).Select(i => "tap " + At(26 + i, 30)).ToArray());
			game.Play("tap TreeToolButton", "wait 1", "tap OakButton");
			game.Play(Enumerable.Range(0, 5).Select(i => "tap " + At(26 + i, 24)).ToArray());
			BioSphere sphere = Sphere(30, 30);
			Assert.True(Fits(sphere, h => { h.BirchPercent = h.OakPercent = h.TreePercent = 0.1f; h.GeneralTreeDensity = new Vector2(5, 9); }));
			// Raising the lower density bound from 5 to 6, or the tree share to 0.2, must make the
			// habitat fail.
			Assert.False(Fits(sphere, h => { h.BirchPercent = 0.1f; h.GeneralTreeDensity = new Vector2(6, 9); }));
			Assert.False(Fits(sphere, h => { h.TreePercent = 0.2f; h.GeneralTreeDensity = new Vector2(1, 9); }));
		}
	}

	[Fact]
	public void MeadowGrowthComesInAMatchingSphereAndGoesWhenItStopsMatching()
	{
		using (Game game = new Game())
		{
			Vector2 centre = new Vector2(30, 30);
			// Counts Grass within 10 units of the centre and meadow-born food from the sphere at
			// that centre; both counts must be nonzero after the start and zero once trees cover
			// the area.
			Func<int[]> meadow = () => new[]
			{
				UnityEngine.Object.FindObjectsOfType<SubFoilageObject>().Count(o => o.name == "Grass" && (Vec2.XZ(o.transform.position) - centre).magnitude < 10),
				UnityEngine.Object.FindObjectsOfType<FoodGameObject>().Count(f => f.OriginHabitat != null && f.OriginHabitat.name == "Meadow" && f.BioSphere.Position == centre)
			};
			game.Play("tap PlayButton", "wait 3");
			Assert.DoesNotContain(0, meadow());
			// Twenty taps on a 2-unit grid from (26, 26) to (34, 32) plant trees with the default
			// tree tool.
			game.Play(Enumerable.Range(0, 20).Select(i => "tap " + At(26 + i % 5 * 2, 26 + i / 5 * 2)).ToArray());
			Assert.Equal(new[] { 0, 0 }, meadow());
		}
	}

	[Fact]
	public void SpawningKeepsToTheSphereAndTheDensityCapsAndThePopulationSize()
	{
		using (Game game = new Game())
		{
			BioSphere sphere = Sphere(30, 30);
			AnimalPopulationInstance first = Population(p => { });
			AnimalPopulationInstance second = Population(p => p.MaxSelfPopulationDensity = 9);
			AnimalPopulationInstance few = Population(p => p.MaxPopulation = 1);
			AnimalPopulationInstance misfit = Population(p => p.WaterPercent = 0.5f);
			// Twenty rounds each: the default population and the one with a density cap of 9 both
			// stop at 2 in the same sphere. MaxPopulation 1 stops at 1, and the population needing
			// a 0.5 water share gets none at (10, 50).
			Spawn(sphere, first, 20);
			Spawn(sphere, second, 20);
			Spawn(Sphere(50, 50), few, 20);
			Spawn(Sphere(10, 50), misfit, 20);
			Assert.Equal(new[] { 2, 2, 1, 0 }, new[] { first.Count, second.Count, few.Count, misfit.Count });
		}
	}

	[Fact]
	public void AnimalsBornOnAMountainArePolarAndElsewhereTakeTheVariant()
	{
		using (Game game = new Game())
		{
			game.Play("tap PlayButton", "wait 2");
			game.Play(Hold("RaiseToolButton", 50, 50, 12));
			// Every animal may be polar, and VariantChance 1 makes the variant certain wherever
			// polar does not apply; the small radius-3 spheres keep each spawn on or off the
			// raised ground.
			Action<AnimalPopulation> polarOrVariant = p => { p.CanBePolar = p.UsesVariant = true; p.VariantChance = 1; };
			AnimalPopulationInstance mountain = Population(polarOrVariant), meadow = Population(polarOrVariant);
			Spawn(Sphere(50, 50, 3), mountain, 5);
			Spawn(Sphere(20, 20, 3), meadow, 5);
			AnimalGameObject animal = mountain.MasterPopulation.Animals[0];
			Assert.Same(animal.PolarMaterial, Skin(mountain));
			Assert.Same(animal.VariantMaterial, Skin(meadow));
		}
	}

	[Fact]
	public void SpawnAnimalAdmitsExactlyTheGlobalMaximumWithNoSubscriber()
	{
		using (Game game = new Game())
		{
			AnimalController animals = AnimalController.Instance;
			AnimalPopulationInstance population = Population(p => { });
			// Forty spawn points on an 8 x 5 grid with 7-unit spacing, from (4, 4) to (53, 32); a
			// null return counts as refused, and exactly MaxGlobalAnimalPopulation must succeed.
			int born = Enumerable.Range(0, 40).Count(i => animals.SpawnAnimal(new Vector2(4 + i % 8 * 7, 4 + i / 8 * 7), population.MasterPopulation.Animals[0], population, null, Vector3.zero) != null);
			Assert.Equal(animals.MaxGlobalAnimalPopulation, born);
		}
	}

	[Fact]
	public void AtMostMaxAmbientLoopsPlayInTheZoomView()
	{
		using (Game game = new Game())
		{
			game.Play(ZoomIn);
			Vector3 camera = CameraController.Instance.zoomviewCamera.transform.position;
			AnimalPopulationInstance population = Population(p => { });
			for (int i = 0; i < 7; i++)
			{
				// Places seven animals in a row 2 units apart, from 6 units left to 6 units right
				// of the zoom camera's ground position.
				AnimalController.Instance.SpawnAnimal(new Vector2(camera.x - 6 + 2 * i, camera.z), population.MasterPopulation.Animals[0], population, null, Vector3.zero);
			}
			game.Play("wait 5");
			Assert.Equal(AnimalController.Instance.MaxAmbientLoops, UnityEngine.Object.FindObjectsOfType<AudioSource>().Count(s => s.loop && s.isPlaying));
		}
	}

	[Fact]
	public void FoodButtonTapSelectsTheFoodToolAndAMapTapThrowsThatFood()
	{
		using (Game game = new Game())
		{
			game.Play(ZoomIn);
			// A food button tap followed by a map tap throws one fish and leaves 1 in the
			// inventory.
			Assert.Contains("sound: FoodThrow", game.Play("tap FishToolButton", "tap 300 300"));
			Assert.Equal(1, FoodInventoryController.Instance.Count(FoodCategory.Fish));
		}
	}

	[Fact]
	public void DragOutOfTheTreeButtonClosesTheOpenTreeBarAndPlantsAndTheNextTapOpensIt()
	{
		using (Game game = new Game())
		{
			Assert.Contains("SpruceButton", game.Play("tap PlayButton", "wait 2", "tap TreeToolButton", "wait 1", "look"));
			// Pressing the tree button and dragging onto the map plants a tree and closes the open
			// bar without toggling it, so the next plain tap opens the bar again.
			string dragged = game.Play("press TreeToolButton", "move 300 400", "move 300 410", "release", "wait 1", "look");
			Assert.Contains("sound: TreePlanted", dragged);
			Assert.DoesNotContain("SpruceButton", dragged);
			Assert.Contains("SpruceButton", game.Play("tap TreeToolButton", "wait 1", "look"));
		}
	}

	[Fact]
	public void PhotoPreviewIgnoresShowAndHideWhileAFadeRuns()
	{
		using (Game game = new Game())
		{
			game.Play(ZoomIn);
			game.Play("tap CameraButton", "tap 512 300");
			PhotoPreview preview = PhotoPreview.Instance;
			// Hide is called while the show fade still runs and must be ignored, so the preview
			// stays active; Show right after the closing tap must likewise not bring it back.
			preview.Hide();
			game.Play("wait 2");
			Assert.True(preview.Preview.gameObject.activeSelf);
			game.Play("tap 512 300");
			preview.Show();
			game.Play("wait 3");
			Assert.False(preview.Preview.gameObject.activeSelf);
		}
	}

	[Fact]
	public void PlayButtonIgnoresTapAndBackKeyWhileTheParentalLockShows()
	{
		using (Game game = new Game())
		{
			ParentalLock parentalLock = new GameObject("ParentalLock").AddComponent<ParentalLock>();
			try
			{
				parentalLock.Show();
				string locked = game.Play("tap PlayButton", "back", "wait 1");
				Assert.DoesNotContain("LeaveHomeScreenSwosh", locked);
				Assert.DoesNotContain("quit", locked);
				parentalLock.Hide();
				Assert.Contains("sound: LeaveHomeScreenSwosh", game.Play("tap PlayButton"));
			}
			finally
			{
				// Resets the static flag directly, because a failed assertion would skip Hide and
				// leave the lock shown for later tests.
				ParentalLock.visible = false;
			}
		}
	}

	[Fact]
	public void SphereOverMoreThan128TreesCountsThemAll()
	{
		using (Game game = new Game())
		{
			game.Play("tap PlayButton", "wait 2");
			// 150 taps on a 15 x 10 grid with 0.7-unit spacing, from (25, 26) to (34.8, 32.3), put
			// more than 128 trees inside the radius-20 sphere at (32, 32).
			game.Play(Enumerable.Range(0, 150).Select(i => "tap " + At(25 + i % 15 * 0.7f, 26 + i / 15 * 0.7f)).ToArray());
			Assert.True(Fits(Sphere(32, 32, 20), h => { h.TreePercent = 0.8f; h.GeneralTreeDensity = new Vector2(1, 200); }));
		}
	}
}
