// What the engine's scene and prefab files would hold, built in code on the engine stand-in:
// only the objects and fields that the scripts look up, move or need set.
// The level map: lanes drive +z at x = 100 (lane 1, stop line target), 140 (lane 3, target3) and
// 180 (lane 5, target5); the opposite lane drives -z at x = 60 (target2); cross traffic drives +x
// at z = 20 and -x at z = 30. Screen pixel (x, y) is world (x, z), so the signals that are tapped
// stand at y = 300, off the roads. Cars and cross cars run at 40: a car that does not stop
// crosses z = 20 0.7 s before the cross car spawned with it reaches its lane.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Runner.Scene("menu", Menu);
		Runner.Scene("DumyScene", Loading);
		for (int i = 1; i <= 20; i++)
			Runner.Scene("level" + i, Level);
		Runner.Scene("LevelComplete", LevelCompleteScreen);
		Runner.Scene("LevelFailed", () => { });

		ObjectMoving car = Vehicle<ObjectMoving>("Car1", "AiCar", 4, 8);
		car.velocitySpeed = car.maxVelocitySpeed = 40;
		ObjectMoving santa = Vehicle<ObjectMoving>("Car2", "AiCar", 4, 8);
		santa.velocitySpeed = santa.maxVelocitySpeed = 40;
		santa.gameObject.AddComponent<SantaCar>();
		ObjectMoving2 second = Vehicle<ObjectMoving2>("Car3", "AiCar2", 4, 8);
		second.velocitySpeed = second.maxVelocitySpeed = 40;
		ObjectMovingOpposite opposite = Vehicle<ObjectMovingOpposite>("Car3Opposite", "AiCarOpposite", 4, 8);
		opposite.velocitySpeed = opposite.maxVelocitySpeed = 40;
		Vehicle<ObjectMovingOpponent>("carOpponenet", "carOpponenet", 8, 4).oppVelocitySpeed = 40;
		Vehicle<ObjectMovingOpponent>("truckOpponent", "truckOpponenet", 12, 4).oppVelocitySpeed = 40;
		Runner.Prefab("carDash");
		Runner.Prefab("dust");
	}

	static T Vehicle<T>(string name, string tag, float sizeX, float sizeZ) where T : Component, new()
	{
		GameObject vehicle = Runner.Prefab(name);
		vehicle.tag = tag;
		vehicle.AddComponent<Rigidbody>();
		vehicle.AddComponent<Collider>().size = new Vector3(sizeX, 4, sizeZ);
		return vehicle.AddComponent<T>();
	}

	static void Menu()
	{
		menu main = new GameObject("menu").AddComponent<menu>();
		main.playBtn = Button("Play", 0.5f, 0.85f, 120, 40, null);
		main.storeBtn = Button("Store", 0.85f, 0.85f, 120, 40, null);
		LevelSelection levels = new GameObject("LevelSelection").AddComponent<LevelSelection>();
		levels.lvls = Grid("level", 0.1f, 40);
		levels.lvlsL = Grid("lock", 0.1f, 40);
		CarSelection picker = new GameObject("CarSelection").AddComponent<CarSelection>();
		picker.lvls = Grid("car level", 0.55f, 30);
		picker.lvlsL = Grid("car lock", 0.55f, 30);
		JStore store = new GameObject("JStore").AddComponent<JStore>();
		store.btn1 = Button("btn1", 0.2f, 0.1f, 120, 40, null);
		store.btn2 = Button("btn2", 0.5f, 0.1f, 120, 40, null);
		store.btn3 = Button("btn3", 0.8f, 0.1f, 120, 40, null);
		new GameObject("NativeAlertExample").AddComponent<NativeAlertExample>();

		// Background traffic, away from the buttons and clear of every finishTarget.
		DumyCarsMenu traffic = new GameObject("DumyCarsMenu").AddComponent<DumyCarsMenu>();
		traffic.pos = new[] { Thing("spawn", -1000, -100).transform, Thing("spawn", -1020, -100).transform, Thing("spawn", -1040, -100).transform };
		traffic.CarTimeInterval = new[] { 2, 4, 6, 8 };
		GameObject loop = Thing("MenuCar", -800, -100);
		loop.AddComponent<Rigidbody>();
		loop.AddComponent<Collider>().size = new Vector3(4, 4, 8);
		MenuCar looping = loop.AddComponent<MenuCar>();
		looping.direction = "verticalUp";
		looping.velocitySpeed = 10;
		looping.prePos = loop.transform.position;
		loop.AddComponent<hornSound>();
		Sound(loop, "horn");
		Box("finishTarget", "finishTarget", -800, -40, 10, 2, false);
		GameObject train = Thing("Train", -600, 0);
		train.AddComponent<Rigidbody>();
		train.AddComponent<Collider>().size = new Vector3(4, 4, 20);
		train.AddComponent<MenuTrainMove>();
		Box("finishTarget", "finishTarget", -600, 60, 10, 2, false);
		SelectRandomCar showroom = Thing("SelectRandomCar", -400, 0).AddComponent<SelectRandomCar>();
		showroom.cars = Models("showroom car", 3, showroom.transform);
		RotateObject sign = Thing("RotateObject", -300, 0).AddComponent<RotateObject>();
		sign._axisOfRotation = Vector3.up;
		sign._degreesPerSecond = 90;
		GameObject road = Thing("Road", -200, 0);
		road.AddComponent<Renderer>();
		road.AddComponent<MaterialLoop>().movementSpeed = 0.5f;
		GameObject balloon = Thing("Balloon", -100, 0);
		balloon.AddComponent<Rigidbody>();
		balloon.AddComponent<TestRigidBody>();
	}

	static void Loading()
	{
		new GameObject("DumyScript").AddComponent<DumyScript>();
		new GameObject("loading").AddComponent<LoadingSpinner>();
	}

	static void Level()
	{
		GameController game = new GameObject("GameController").AddComponent<GameController>();
		game.target = Box("target", "target", 100, 5, 10, 2, true);
		game.target3 = Box("target3", "target3", 140, 5, 10, 2, true);
		game.target5 = Box("target5", "target5", 180, 5, 10, 2, true);
		game.target2 = Box("target2", "target2", 60, 35, 10, 2, true);
		// Each lane ends in a trigger, for SantaCar, just before a solid box, for the car's own script.
		foreach (float x in new float[] { 60, 100, 140, 180 })
		{
			float end = x == 60 ? -150 : 150;
			Box("finishTarget", "finishTarget", x, end, 10, 2, true);
			Box("finishTarget", "finishTarget", x, end * 1.1f, 10, 2, false);
		}
		game.pos = Points(100, -352);
		game.pos2 = Points(140, -352);
		game.pos3 = Points(180, -352);
		game.posOpposite = Points(60, 352);
		game.posOpponents = Points(-300, 20);
		game.posOpponentsOpp = Points(450, 30);
		Box("finishTargetOpponent", "finishTargetOpponent", 400, 20, 10, 10, false);
		Box("finishTargetOpponent", "finishTargetOpponent", -350, 30, 10, 10, false);
		game.CarTimeInterval = new[] { 2, 4, 6, 8, 10 };
		game.carPassedText = new GameObject("carPassed").AddComponent<GUIText>();
		game.levelScore = new GameObject("levelScore").AddComponent<GUIText>();
		game.dash = new AudioClip { name = "dash" };
		game.brake = new AudioClip { name = "brake" };
		game.click = new AudioClip { name = "click" };
		game.HelpPopUp = new AudioClip { name = "helpPopUp" };

		GameObject intro = View("IntroCamera", true);
		intro.AddComponent<Animator>();
		intro.AddComponent<CameraShake>();
		GameObject crash = View("CrashCamera", false);
		crash.AddComponent<CrashCamera>().crashLookAt = game.crashLookAt = Thing("crashLookAt", 100, 20).transform;
		game.cams = new[] { intro, crash, View("JamCamera", false) };
		game.CrashTweenStart = Thing("CrashTweenStart", 60, -20);
		game.CrashTweenEnd = Thing("CrashTweenEnd", 80, 0);
		game.TjTweenStart = Thing("TjTweenStart", 100, -100);
		game.TjTweenEnd = Thing("TjTweenEnd", 100, -60);

		game.RedSignal = Signal("signal_1", 300, out game.GreenSignal);
		game.RedSignal2 = Signal("signal_2", 400, out game.GreenSignal2);
		game.RedSignal3 = Signal("signal_3", 500, out game.GreenSignal3);
		game.RedSignal5 = Signal("signal_5", 600, out game.GreenSignal5);

		new GameObject("PublicScript").AddComponent<PublicScript>();
		SkipCamMov skip = new GameObject("SkipCamMov").AddComponent<SkipCamMov>();
		skip.Cam1 = intro;
		skip.Cam2 = crash;
		skip.HelpPopUp = game.HelpPopUp;
		new GameObject("Timer").AddComponent<Timer>().timer = new GameObject("timer").AddComponent<GUIText>();
		GameObject dashSound = new GameObject("cardashSound");
		dashSound.AddComponent<cardashSound>().carDash = Sound(dashSound, "carDash").clip;

		// Cross traffic already on the far lane when the level starts.
		GameObject oncoming = Box("carOpponenetOppos", "carOpponenetOppos", 450, 30, 8, 4, false);
		oncoming.AddComponent<Rigidbody>();
		oncoming.AddComponent<ObjectMovingOpponentOppos>().oppVelocitySpeed = 40;
		GameObject truck = Box("truckOpponenet", "truckOpponenet", 480, 30, 12, 4, false);
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<ObjectMovingOppTruck>().oppVelocitySpeed = 40;
	}

	static void LevelCompleteScreen()
	{
		RandomUpgradeCar1 cars = new GameObject("carUpgrade").AddComponent<RandomUpgradeCar1>();
		cars.cars = Models("upgrade car", 4, cars.transform);
		RandomUpgradeCar2 trucks = new GameObject("truckUpgrade").AddComponent<RandomUpgradeCar2>();
		trucks.cars = Models("upgrade truck", 4, trucks.transform);
		LevelComplete screen = new GameObject("LevelComplete").AddComponent<LevelComplete>();
		// Sizes are in the 1280-wide build's pixels; LevelComplete scales them to the screen.
		Transform panel = screen.transform;
		screen.continueBtn = Button("Continue", 0.7f, 0.3f, 200, 80, panel);
		screen.homeBtn = Button("Home", 0.3f, 0.3f, 200, 80, panel);
		screen.Mgbtn = Button("MoreGames", 0.5f, 0.15f, 200, 80, panel);
		screen.title = Button("title", 0.5f, 0.85f, 400, 80, panel);
		screen.titleBox = Button("titleBox", 0.5f, 0.6f, 600, 300, panel);
		screen.leadboard = Button("leaderboard", 0.05f, 0.05f, 128, 100, panel);
		screen.achGui = Button("achievements", 0.15f, 0.05f, 128, 100, panel);
		screen.fbGui = Button("Share", 0.85f, 0.05f, 128, 100, panel);
		screen.leadboard.gameObject.SetActive(false);
		screen.achGui.gameObject.SetActive(false);
		screen.fbGui.gameObject.SetActive(false);
		screen.levelScore = new GameObject("levelScore").AddComponent<GUIText>();
		screen.totalScore = new GameObject("totalScore").AddComponent<GUIText>();
		screen.carpassed = new GameObject("carpassed").AddComponent<GUIText>();
		screen.UIs = new GameObject("UIs");
	}

	static GameObject Thing(string name, float x, float z)
	{
		GameObject thing = new GameObject(name);
		thing.transform.position = new Vector3(x, 0, z);
		return thing;
	}

	static GameObject Box(string name, string tag, float x, float z, float sizeX, float sizeZ, bool trigger)
	{
		GameObject box = Thing(name, x, z);
		box.tag = tag;
		Collider collider = box.AddComponent<Collider>();
		collider.size = new Vector3(sizeX, 4, sizeZ);
		collider.isTrigger = trigger;
		return box;
	}

	/// <summary>Five spawn points at one place: the spawn indices run over 0 to 3.</summary>
	static Transform[] Points(float x, float z)
	{
		Transform[] points = new Transform[5];
		for (int i = 0; i < points.Length; i++)
			points[i] = Thing("spawn", x, z).transform;
		return points;
	}

	static GameObject View(string name, bool active)
	{
		GameObject view = new GameObject(name);
		view.transform.position = new Vector3(100, 80, -60);
		view.tag = "MainCamera";
		view.AddComponent<Camera>();
		view.SetActive(active);
		return view;
	}

	/// <summary>The box to tap, with its red and green lights, both hidden until GameController shows them.</summary>
	static GameObject Signal(string tag, float x, out GameObject green)
	{
		Box(tag, tag, x, 300, 40, 40, false);
		GameObject red = Thing("Red" + tag, x, 300);
		green = Thing("Green" + tag, x, 300);
		red.SetActive(false);
		green.SetActive(false);
		return red;
	}

	static GUITexture Button(string name, float x, float y, float width, float height, Transform parent)
	{
		GameObject button = new GameObject(name);
		button.transform.parent = parent;
		button.transform.position = new Vector3(x, y, 0);
		GUITexture texture = button.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(-width / 2, -height / 2, width, height);
		return texture;
	}

	/// <summary>Twenty buttons, five a row from the left edge given, rows at 0.7 to 0.4 of the height.</summary>
	static GUITexture[] Grid(string name, float left, float size)
	{
		GUITexture[] buttons = new GUITexture[20];
		for (int i = 0; i < buttons.Length; i++)
			buttons[i] = Button(name + (i + 1), left + 0.08f * (i % 5), 0.7f - 0.1f * (i / 5), size, size, null);
		return buttons;
	}

	static GameObject[] Models(string name, int count, Transform parent)
	{
		GameObject[] models = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			models[i] = new GameObject(name + (i + 1));
			models[i].transform.parent = parent;
		}
		return models;
	}

	static AudioSource Sound(GameObject owner, string clip)
	{
		AudioSource source = owner.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}
}
