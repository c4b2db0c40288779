/*
 * Builds both levels in code and registers them with Player by name. Intro is a lone
 * IntroController. Loader creates the cameras, controllers, audio assets, nature prefabs and GUI
 * in one pass. BuildLoader sets the order: cameras and core controllers come first, then
 * BuildNature returns the tree brushes and food prefabs, BuildHomeScreen fills the logo, and
 * BuildGui hands those arrays to the tree and food tools. Every object goes through Make, which
 * sets parent, local position and uniform scale and can add a Renderer; Prefab, MakeButton and
 * Icon are thin layers on top of it.
 */
using System.Reflection;
using CalnoBex.Leaf;
using UnityEngine;

/// <summary>
/// The two levels as a scene load would build them: every inspector field set before Awake, prefabs as inactive
/// GameObjects, blank art (a renderer on a scaled transform), each object named after the field that holds it.
/// The GUI camera shows 13.3 x 10 units around (0, 100); the map is 64 x 64 units from (0, 0), seen from above.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Only registers the builders; nothing is created here, since the callbacks are passed to
	/// Player.AddLevel and not invoked.
	/// </summary>
	public static void Register()
	{
		Player.AddLevel("Intro", () => new GameObject("IntroController").AddComponent<IntroController>());
		Player.AddLevel("Loader", BuildLoader);
	}

	/// <summary>
	/// Parent is set before localPosition and localScale, so both are read relative to the parent;
	/// with a null parent they are world values. Pass art as false for objects that must stay
	/// invisible, such as cameras, prefab roots and anchors.
	/// </summary>
	static GameObject Make(string name, Transform parent, Vector3 position, float scale, bool art = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = position;
		go.transform.localScale = Vec3.Uniform(scale);
		if (art)
		{
			go.AddComponent<Renderer>();
		}
		return go;
	}

	/// <summary>
	/// Gives a root-level object with unit scale and no Renderer, switched off at once, so callers
	/// add components and children to an object that is already inactive. Callers that want art on
	/// the root add a Renderer themselves.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject go = Make(name, null, Vector3.zero, 1, false);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Every button gets art, a BoxCollider and an STColliderButton before the Button subclass T is
	/// added, and its view is a ButtonView on the same object. Use T = Button where no subclass is
	/// needed.
	/// </summary>
	static T MakeButton<T>(string name, Transform parent, Vector3 position, float scale) where T : Button
	{
		GameObject go = Make(name, parent, position, scale);
		go.AddComponent<BoxCollider>();
		go.AddComponent<STColliderButton>();
		T button = go.AddComponent<T>();
		button.view = go.AddComponent<ButtonView>();
		return button;
	}

	static Transform Icon(Button button, string name)
	{
		// A z of -0.1 puts the icon just in front of its button as seen by the GUI camera at z =
		// -10, at 0.6 of the button's size.
		return Make(name, button.transform, new Vector3(0, 0, -0.1f), 0.6f).transform;
	}

	/// <summary>
	/// Returns a new curve on each call; where one call is chained into several fields, those
	/// fields share that one curve object.
	/// </summary>
	static AnimationCurve Linear()
	{
		return AnimationCurve.Linear(0, 0, 1, 1);
	}

	static T Asset<T>(string name) where T : ScriptableObject
	{
		// ScriptableObjects come from CreateInstance rather than a constructor; the name mirrors
		// the field or role the asset fills.
		T asset = ScriptableObject.CreateInstance<T>();
		asset.name = name;
		return asset;
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	/// <summary>
	/// Order matters where a step needs an earlier result. The GUI camera must exist before
	/// GuiController takes it, and BuildNature must run before BuildGui because its out arrays
	/// become TreeTool.Brushes and FoodTool.Foods.
	/// </summary>
	static void BuildLoader()
	{
		Camera guiCamera = Make("GuiCamera", null, new Vector3(0, 100, -10), 1, false).AddComponent<Camera>();
		// A depth of 10 renders this camera after cameras of lower depth, so the GUI is drawn over
		// the map.
		guiCamera.depth = 10;
		guiCamera.nearClipPlane = 9.5f;
		GameObject overview = Make("OverviewCamera", null, new Vector3(32, 50, 32), 1, false);
		// Euler(90, 0, 0) turns the camera's forward axis from +z to straight down, so both map
		// cameras look at the map from above its centre (32, 32). The overview camera sits higher
		// with orthographicSize 24, and the zoom camera lower with 6.
		overview.transform.rotation = Quaternion.Euler(90, 0, 0);
		overview.AddComponent<Camera>().orthographicSize = 24;
		GameObject zoom = Make("ZoomCamera", null, new Vector3(32, 30, 32), 1, false);
		zoom.transform.rotation = Quaternion.Euler(90, 0, 0);
		zoom.AddComponent<Camera>().orthographicSize = 6;

		CameraController cameras = new GameObject("CameraController").AddComponent<CameraController>();
		// The camera controllers go on the camera objects themselves, because CameraController
		// reaches each Camera through their camera property, which looks on the same GameObject.
		cameras.overviewCamera = overview.AddComponent<OverViewCameraController>();
		cameras.zoomviewCamera = zoom.AddComponent<ZoomViewCameraController>();

		AudioHub hub = new GameObject("AudioHub").AddComponent<AudioHub>();
		// Reflection fills every public SAEffect and SALoop field of AudioHub with a fresh asset
		// and clip named after the field, so a new sound field needs no line here. Fields of any
		// other type are left alone.
		foreach (FieldInfo field in typeof(AudioHub).GetFields())
		{
			if (field.FieldType == typeof(SAEffect))
			{
				SAEffect effect = Asset<SAEffect>(field.Name);
				effect.Clip = Clip(field.Name);
				field.SetValue(hub, effect);
			}
			else if (field.FieldType == typeof(SALoop))
			{
				SALoop loop = Asset<SALoop>(field.Name);
				loop.Clip = Clip(field.Name);
				field.SetValue(hub, loop);
			}
		}

		new GameObject("FoodInventoryController").AddComponent<FoodInventoryController>().StartFoodCount = 2;
		// The Sun is a bare transform with nothing but its Transform component.
		new GameObject("LightController").AddComponent<LightController>().Sun = new GameObject("Sun").transform;

		GuiController gui = new GameObject("GuiController").AddComponent<GuiController>();
		gui.GuiCamera = guiCamera;
		// The chained assignment gives all four button curves one shared linear curve object.
		gui.buttonIntroCurve = gui.buttonOutroCurve = gui.buttonsAppearanceCurve = gui.buttonsDisappearanceCurve = Linear();
		gui.buttonIntroDuration = 0.1f;
		gui.buttonsAppearanceDuration = gui.buttonsDisappearanceDuration = 0.05f;

		TreeBrush[] brushes;
		FoodGameObject[] foods;
		BuildNature(out brushes, out foods);
		BuildHomeScreen(gui);
		BuildGui(gui, brushes, foods);
	}

	static void BuildHomeScreen(GuiController gui)
	{
		// The play button is centred just below the GUI centre, at (0, 99), at twice the size of a
		// tool button.
		gui.playButton = MakeButton<PlayButton>("PlayButton", null, new Vector3(0, 99, 0), 2);

		LogoController logo = new GameObject("Logo").AddComponent<LogoController>();
		// The two logos sit side by side at y 103, 1.2 to either side of centre, and the maker
		// logo spins through Rotate at velocity 20.
		logo.LogoTelvelix = Make("MakerLogo", null, new Vector3(-1.2f, 103, 0), 1.5f).transform;
		logo.LogoTelvelix.gameObject.AddComponent<Rotate>().Velocity = 20;
		logo.LogoNature = Make("LogoNature", null, new Vector3(1.2f, 103, 0), 1.5f).transform;
		logo.FadeInCurve = logo.FadeOutCurve = Linear();
		// The bird object carries the renderer, the Animation and LogoBirdSoundController.
		// Animation events go to components on the Animation's own GameObject, so OnFlyIn,
		// OnFlyOff and OnPick are delivered to the components on Bird.
		GameObject bird = Make("Bird", null, new Vector3(2.5f, 103.5f, -0.1f), 0.6f);
		logo.birdRender = bird.GetComponent<Renderer>();
		logo.birdAnimator = bird.AddComponent<Animation>();
		LogoBirdSoundController birdSounds = bird.AddComponent<LogoBirdSoundController>();
		birdSounds.PickEffect = bird.AddComponent<ParticleSystem>();
		// The pick clips fire OnPick partway through: at 0.4 s of 0.8 for the first and at 0.3 s
		// for the second. The idle and look-around clips carry no event.
		logo.birdFlyIn = BirdClip(logo.birdAnimator, "birdFlyIn", 1, "OnFlyIn", 0);
		logo.birdFlyOut = BirdClip(logo.birdAnimator, "birdFlyOut", 1, "OnFlyOff", 0);
		logo.birdIdle = BirdClip(logo.birdAnimator, "birdIdle", 1, null, 0);
		logo.birdLookAround = BirdClip(logo.birdAnimator, "birdLookAround", 1.2f, null, 0);
		logo.birdPick1 = BirdClip(logo.birdAnimator, "birdPick1", 0.8f, "OnPick", 0.4f);
		logo.birdPick2 = BirdClip(logo.birdAnimator, "birdPick2", 0.8f, "OnPick", 0.3f);
		gui.Logo = logo;
	}

	/// <summary>
	/// A null function means the clip gets no event; otherwise one event fires time seconds in. The
	/// clip is added to the Animation under its own name and also returned, so the logo holds it
	/// directly while the Animation can still play it by name.
	/// </summary>
	static AnimationClip BirdClip(Animation animation, string name, float length, string function, float time)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		if (function != null)
		{
			AnimationEvent e = new AnimationEvent();
			e.functionName = function;
			e.time = time;
			clip.AddEvent(e);
		}
		animation.AddClip(clip, name);
		return clip;
	}

	/// <summary>
	/// The GUI camera sees x from about -6.65 to 6.65 and y from 95 to 105. So y 95.8 places the
	/// bars along the bottom edge, and (±5.9, 104.1) places the corner buttons at the top. Tool and
	/// food buttons sit in five slots 1.2 apart, from x -2.4 to 2.4.
	/// </summary>
	static void BuildGui(GuiController gui, TreeBrush[] brushes, FoodGameObject[] foods)
	{
		// The overview tool bar and its tools.
		GameObject bar = Prefab("OverWorldToolBar");
		OverViewToolBar overViewToolBar = bar.AddComponent<OverViewToolBar>();
		bar.AddComponent<ZoomTool>();
		bar.AddComponent<RaiseTool>();
		bar.AddComponent<DigTool>();
		// TreeTool gets the brushes from BuildNature here; its brush lookup searches only this
		// array.
		bar.AddComponent<TreeTool>().Brushes = brushes;
		bar.AddComponent<RemoveTreeTool>();
		GameObject viewObject = Make("OverViewToolBarView", bar.transform, new Vector3(0, 95.8f, 0), 1);
		OverViewToolBarView view = viewObject.AddComponent<OverViewToolBarView>();
		// HidePosition points down for the bottom bars and up, (0, 2, 0), for the home button at
		// the top left.
		view.HidePosition = new Vector3(0, -2, 0);
		overViewToolBar.view = view;
		view.ZoomToolButton = MakeButton<ZoomToolButton>("ZoomToolButton", viewObject.transform, new Vector3(-2.4f, 0, -0.1f), 1);
		view.ZoomToolButton.SelectedTarget = Icon(view.ZoomToolButton, "ZoomToolIcon");
		view.RaiseToolButton = MakeButton<Button>("RaiseToolButton", viewObject.transform, new Vector3(-1.2f, 0, -0.1f), 1);
		view.DigToolButton = MakeButton<Button>("DigToolButton", viewObject.transform, new Vector3(0, 0, -0.1f), 1);
		TreeToolButton treeToolButton = MakeButton<TreeToolButton>("TreeToolButton", viewObject.transform, new Vector3(1.2f, 0, -0.1f), 1);
		view.TreeToolButton = treeToolButton;
		treeToolButton.spruceIcon = Icon(treeToolButton, "SpruceIcon").gameObject;
		treeToolButton.birchIcon = Icon(treeToolButton, "BirchIcon").gameObject;
		treeToolButton.pineIcon = Icon(treeToolButton, "PineIcon").gameObject;
		treeToolButton.aspenIcon = Icon(treeToolButton, "AspenIcon").gameObject;
		treeToolButton.oakIcon = Icon(treeToolButton, "OakIcon").gameObject;
		// Only the spruce icon stays active, matching TreeTool's starting SelectedBrush of Spruce.
		foreach (GameObject icon in new[] { treeToolButton.birchIcon, treeToolButton.pineIcon, treeToolButton.aspenIcon, treeToolButton.oakIcon })
		{
			icon.SetActive(false);
		}
		view.RemoveTreeToolButton = MakeButton<Button>("RemoveTreeToolButton", viewObject.transform, new Vector3(2.4f, 0, -0.1f), 1);
		gui.OverWorldToolBarPrefab = bar;

		// The tree bar.
		GameObject treeBarObject = Prefab("TreeBar");
		TreeBar treeBar = treeBarObject.AddComponent<TreeBar>();
		// The tree bar's view sits at y 97.6, one row above the overview bar at 95.8.
		GameObject treeViewObject = Make("TreeBarView", treeBarObject.transform, new Vector3(0, 97.6f, 0), 1);
		TreeBarView treeView = treeViewObject.AddComponent<TreeBarView>();
		treeBar.view = treeView;
		treeView.SpruceButton = TreeButton(treeViewObject, "SpruceButton", TreeCategory.Spruce, -2.4f);
		treeView.BirchButton = TreeButton(treeViewObject, "BirchButton", TreeCategory.Birch, -1.2f);
		treeView.PineButton = TreeButton(treeViewObject, "PineButton", TreeCategory.Pine, 0);
		treeView.AspenButton = TreeButton(treeViewObject, "AspenButton", TreeCategory.Alder, 1.2f);
		treeView.OakButton = TreeButton(treeViewObject, "OakButton", TreeCategory.Oak, 2.4f);
		treeBar.SelectedIndicator = Make("SelectedIndicator", treeBarObject.transform, Vector3.zero, 1).transform;
		gui.TreeBarPrefab = treeBarObject;

		// The zoom view: food bar, camera and back buttons.
		GameObject zoomBar = Prefab("ZoomInToolBar");
		// The zoom bar is laid out like the overview bar: tools on the root, buttons on a view
		// child at y 95.8.
		ZoomInToolBar zoomInToolBar = zoomBar.AddComponent<ZoomInToolBar>();
		zoomBar.AddComponent<CameraTool>();
		zoomInToolBar.foodTool = zoomBar.AddComponent<FoodTool>();
		zoomInToolBar.foodTool.Foods = foods;
		zoomInToolBar.FoodBar = zoomBar.AddComponent<FoodBar>();
		GameObject zoomViewObject = Make("ZoomInToolBarView", zoomBar.transform, new Vector3(0, 95.8f, 0), 1);
		ZoomInToolBarView zoomView = zoomViewObject.AddComponent<ZoomInToolBarView>();
		zoomView.HidePosition = new Vector3(0, -2, 0);
		zoomInToolBar.view = zoomView;
		FoodBarView foodView = zoomViewObject.AddComponent<FoodBarView>();
		// Through the chained assignment, one FoodBarView serves both as the zoom view's food view
		// and as FoodBar's view.
		zoomView.FoodBarView = zoomInToolBar.FoodBar.view = foodView;
		foodView.BlueBerryToolButton = MakeButton<Button>("BlueBerryToolButton", zoomViewObject.transform, new Vector3(-2.4f, 0, -0.1f), 1);
		foodView.RedBerryToolButton = MakeButton<Button>("RedBerryToolButton", zoomViewObject.transform, new Vector3(-1.2f, 0, -0.1f), 1);
		foodView.AcornToolButton = MakeButton<Button>("AcornToolButton", zoomViewObject.transform, new Vector3(0, 0, -0.1f), 1);
		foodView.MushroomToolButton = MakeButton<Button>("MushroomToolButton", zoomViewObject.transform, new Vector3(1.2f, 0, -0.1f), 1);
		foodView.FishToolButton = MakeButton<Button>("FishToolButton", zoomViewObject.transform, new Vector3(2.4f, 0, -0.1f), 1);
		gui.ZoomInToolBarPrefab = zoomBar;
		// The back and camera buttons are switched off right after creation so they stand as
		// prefabs in the top-left and top-right corners. The back button shares its spot with the
		// home button.
		gui.BackButtonPrefab = MakeButton<BackButton>("BackButton", null, new Vector3(-5.9f, 104.1f, 0), 1).gameObject;
		gui.BackButtonPrefab.SetActive(false);
		gui.CameraButtonPrefab = MakeButton<CameraButton>("CameraButton", null, new Vector3(5.9f, 104.1f, 0), 1).gameObject;
		gui.CameraButtonPrefab.SetActive(false);

		// The home button slides in from above; it is drawn once it moves.
		HomeButton homeButton = MakeButton<HomeButton>("HomeButton", null, new Vector3(-5.9f, 104.1f, 0), 1);
		homeButton.renderer.enabled = false;
		homeButton.guiElem = homeButton.gameObject.AddComponent<GuiElement>();
		homeButton.guiElem.HidePosition = new Vector3(0, 2, 0);
		gui.HomeButtonPrefab = homeButton.gameObject;
		gui.HomeButtonPrefab.SetActive(false);

		// The magnifier rests on the zoom tool button, hidden.
		MagnifyingGlass glass = Make("MagnifyingGlass", null, new Vector3(0, 96, -1), 0.15f).AddComponent<MagnifyingGlass>();
		glass.renderer.enabled = false;
		// CenterMagnifier is an invisible anchor at the glass's centre; as a child it inherits the
		// glass's 0.15 scale.
		glass.CenterMagnifier = Make("CenterMagnifier", glass.transform, Vector3.zero, 1, false).transform;
		gui.magnifyingGlass = glass;

		// The photo preview and its full-screen background button, which takes no touch until the camera tool asks.
		PhotoPreview preview = Make("PhotoPreview", null, new Vector3(0, 100, 0), 1, false).AddComponent<PhotoPreview>();
		preview.Preview = Make("Preview", preview.transform, Vector3.zero, 1).transform;
		// A local z of 1 puts the background behind the preview image, farther from the GUI
		// camera.
		preview.Background = MakeButton<Button>("Background", preview.transform, new Vector3(0, 0, 1), 1);
		preview.Background.GetComponent<STColliderButton>().enabled = false;
		// A collider size of (1, 1, 0) gives a flat square over the object's unit x and y extent.
		preview.Background.GetComponent<BoxCollider>().size = new Vector3(1, 1, 0);
		preview.BackgroundFadeInCurve = preview.BackgroundFadeOutCurve = Linear();

		CameraRotation rotation = new GameObject("CameraRotation").AddComponent<CameraRotation>();
		// The rotation buttons sit at the left and right edges at GUI centre height, with the left
		// one mirrored through FlipX.
		rotation.LeftButton = RotationButton("LeftButton", -5.9f, true);
		rotation.RightButton = RotationButton("RightButton", 5.9f, false);
	}

	/// <summary>
	/// Child names are derived from the button name. For example, "SpruceButton" gives a
	/// "SpruceIcon" icon and a "SpruceHolder" indicator 0.6 below the button at 0.3 scale.
	/// </summary>
	static TreeButton TreeButton(GameObject view, string name, TreeCategory brush, float x)
	{
		TreeButton button = MakeButton<TreeButton>(name, view.transform, new Vector3(x, 0, -0.1f), 1);
		button.TreeBrush = brush;
		button.SelectedTarget = Icon(button, name.Replace("Button", "Icon"));
		button.SelectedIndicator = Make(name.Replace("Button", "Holder"), button.transform, new Vector3(0, -0.6f, 0), 0.3f).transform;
		return button;
	}

	static RotationButton RotationButton(string name, float x, bool flipX)
	{
		// This uses the same collider and STColliderButton as MakeButton, but has no ButtonView
		// and is scaled 1.5.
		GameObject go = Make(name, null, new Vector3(x, 100, 0), 1.5f);
		go.AddComponent<BoxCollider>();
		go.AddComponent<STColliderButton>();
		RotationButton button = go.AddComponent<RotationButton>();
		button.FlipX = flipX;
		return button;
	}

	static void BuildNature(out TreeBrush[] brushes, out FoodGameObject[] foods)
	{
		new GameObject("NatureController").AddComponent<NatureController>();
		new GameObject("SubFoilageController").AddComponent<SubFoilageController>();
		AnimalController animals = new GameObject("AnimalController").AddComponent<AnimalController>();
		animals.AnimalAmbientSoundRadius = 40;
		animals.TrailPrefab = Prefab("Trail");
		animals.TrailPrefab.AddComponent<Renderer>();

		// Brushes are stored at (int)category, so the array length of 5 must agree with the enum
		// order Spruce, Birch, Pine, Alder, Oak (0 to 4). Foods are stored by FoodCategory in the
		// same way.
		brushes = new TreeBrush[5];
		foreach (TreeCategory category in new[] { TreeCategory.Spruce, TreeCategory.Birch, TreeCategory.Pine, TreeCategory.Alder, TreeCategory.Oak })
		{
			GameObject tree = Prefab(category.ToString());
			tree.AddComponent<Renderer>();
			tree.transform.localScale = new Vector3(1, 3, 1);
			NatureObject natureObject = tree.AddComponent<NatureObject>();
			natureObject.Radius = 1.5f;
			TreeBrush brush = Asset<TreeBrush>(category + "Brush");
			brush.BrushId = category;
			brush.Tree = natureObject;
			brushes[(int)category] = brush;
		}

		foods = new FoodGameObject[5];
		for (int i = 0; i < foods.Length; i++)
		{
			GameObject food = Prefab(((FoodCategory)i).ToString());
			food.AddComponent<Renderer>();
			food.AddComponent<BoxCollider>();
			food.AddComponent<STColliderButton>();
			foods[i] = food.AddComponent<FoodGameObject>();
			foods[i].Category = (FoodCategory)i;
			// Only the mushroom is marked TreeHugger.
			foods[i].TreeHugger = foods[i].Category == FoodCategory.Mushroom;
		}

		// Each habitat lists its ground cover and the foods it grows: berries in the meadow,
		// mushrooms and acorns in the forest, and fish on the shore.
		SubFoilageHabitat meadow = Asset<SubFoilageHabitat>("Meadow");
		meadow.MidPercent = 0.5f;
		meadow.EmptyPercent = 0.6f;
		meadow.MaxSubFoilagePerBioSphere = 4;
		meadow.Objects = new[] { Foilage("Grass", false) };
		meadow.Plates = new[] { Foilage("FlowerPlate", false) };
		// Plates[0] is the flower plate just created, so its radius is set after the array is
		// built.
		meadow.Plates[0].Radius = 1.2f;
		meadow.Foods = new[] { foods[(int)FoodCategory.BlueBerry], foods[(int)FoodCategory.RedBerry] };
		SubFoilageHabitat forest = Asset<SubFoilageHabitat>("Forest");
		forest.TreePercent = 0.05f;
		forest.GeneralTreeDensity = new Vector2(1, 100);
		forest.Objects = new[] { Foilage("Fern", true) };
		forest.RereObjects = new[] { Foilage("Stone", false) };
		forest.Foods = new[] { foods[(int)FoodCategory.Mushroom], foods[(int)FoodCategory.Acorn] };
		SubFoilageHabitat shore = Asset<SubFoilageHabitat>("Shore");
		shore.WaterPercent = 0.2f;
		shore.Objects = new[] { Foilage("Reed", false) };
		shore.Foods = new[] { foods[(int)FoodCategory.Fish] };

		AnimalPopulation hares = Asset<AnimalPopulation>("Hares");
		hares.EmptyPercent = 0.5f;
		hares.CanBePolar = true;
		hares.Animals = new[] { Animal(AnimalCategory.Hare) };
		AnimalPopulation deer = Asset<AnimalPopulation>("Deer");
		deer.TreePercent = 0.05f;
		deer.GeneralTreeDensity = new Vector2(1, 100);
		deer.UsesVariant = true;
		deer.Animals = new[] { Animal(AnimalCategory.Deer) };

		// BioSphereController is built last, once every habitat and population it lists exists.
		BioSphereController bioSpheres = new GameObject("BioSphereController").AddComponent<BioSphereController>();
		bioSpheres.Habitats = new[] { meadow, forest, shore };
		bioSpheres.Populations = new[] { hares, deer };
	}

	static SubFoilageObject Foilage(string name, bool treeHugger)
	{
		GameObject go = Prefab(name);
		go.AddComponent<Renderer>();
		SubFoilageObject foilage = go.AddComponent<SubFoilageObject>();
		foilage.TreeHugger = treeHugger;
		return foilage;
	}

	/// <summary>
	/// Each animal prefab has two children, a full-size overview version and a half-size zoom
	/// version, and AnimalObjectInstance switches between them. Movement is the root transform
	/// itself.
	/// </summary>
	static AnimalGameObject Animal(AnimalCategory category)
	{
		string name = category.ToString();
		GameObject go = Prefab(name);
		AnimalGameObject animal = go.AddComponent<AnimalGameObject>();
		animal.AnimalCategory = category;
		animal.Movement = go.transform;
		animal.OverViewVersion = Make(name + "OverView", go.transform, Vector3.zero, 1);
		animal.ZoomViewVersion = Make(name + "ZoomView", go.transform, Vector3.zero, 0.5f);
		animal.PolarMaterial = new Material();
		animal.PolarMaterial.name = "Polar" + name;
		animal.VariantMaterial = new Material();
		animal.VariantMaterial.name = "Variant" + name;
		animal.AmbientLoop = Asset<SALoop>(name + "Loop");
		animal.AmbientLoop.Clip = Clip(name + "Loop");
		return animal;
	}
}
