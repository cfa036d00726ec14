// The start: builds the game level "HighWayBully" in code, as Unity's scene would (the world: rider, road, traffic, police, managers).
using System.Collections.Generic;
using UnityEngine;
using static Levels;

/// <summary>
/// The world of the game level. The bike rides along +z from (0, 1, 0); lanes are at x = -4, 0
/// and 4 on a road 12 wide with side walls beyond; a car passed within 3.5 (a truck within 5.5)
/// pays a coin, so riding on a lane line between two cars collects, touching one kills.
/// </summary>
public static class GameLevel
{
	const float RoadLength = 200f, LeftLimit = -6.5f, RightLimit = 6.5f;

	static readonly Dictionary<string, GameObject> mPrefabs = new Dictionary<string, GameObject>();

	/// A world prefab of the game level (traffic groups, police car, effects ...), or null.
	public static GameObject Prefab(string name)
	{
		GameObject go;
		return mPrefabs.TryGetValue(name, out go) ? go : null;
	}

	public static void Build()
	{
		mPrefabs.Clear();
		Screens.Build();
		World();
		Screens.Wire();
	}

	static GameObject Asset(GameObject go)
	{
		Host.MakePrefab(go);
		mPrefabs[go.name] = go;
		return go;
	}

	static void World()
	{
		// ---- prefabs ----
		GameObject blood = Asset(Obj("BloodEffect", null, Vector3.zero, "BlooEffectTag"));
		GameObject diedPlayer = DiedRider("DiedPlayer", blood);
		GameObject diedGirl = DiedRider("DiedGirlRagdoll", blood);
		GameObject bikes = Obj("Bikes", null, new Vector3(0, 0.6f, 0));
		bikes.transform.rotation = Quaternion.Euler(0, 0, 90);	// lies on its side
		Body(bikes, false);
		Shown(Obj("Bike wreck", bikes, bikes.transform.position));
		Asset(bikes);
		GameObject coinEffect = Timed("CoinCollectEffect", 1f);
		GameObject[] effects = { Timed("DoubbleScoreEffect", 1.5f), StarEffect(), Timed("CoinPullerEffect", 1.5f) };
		GameObject doubleScore = PowerUp("DoubbleScorePowerUp", "Dubblescore", "Star");
		GameObject coinPuller = PowerUp("CoinPullerPowerUp", "CoinPuller", "Magnet");
		GameObject police = PoliceCar();
		GameObject tutorialCar = TutorialCar();
		GameObject[] traffic = Traffic();

		// ---- the rider ----
		GameObject player = Obj("Player", null, new Vector3(0, 1, 0), "Player");
		Box(player, new Vector3(1, 2, 2), true);	// a trigger: cars, walls and power-ups report to PlayerController
		Body(player, false, true);
		GameObject bike = Obj("Bike", player, player.transform.position);	// child 0
		bike.transform.rotation = Quaternion.Euler(0, 180, 0);	// the model faces the camera's way; PlayerController turns it about 180
		Shown(bike);
		Obj("Back wheel", bike, new Vector3(0, 0.4f, -0.8f)).AddComponent<tyreRotation>().rotationSpeed = 720;
		Obj("Front wheel", bike, new Vector3(0, 0.4f, 0.8f)).AddComponent<tyreRotation>().rotationSpeed = 720;
		GameObject fireLeft = Obj("FireBoostLeft", bike, new Vector3(-0.3f, 0.5f, -1.2f));
		GameObject fireRight = Obj("FireBoostRight", bike, new Vector3(0.3f, 0.5f, -1.2f));
		Shown(fireLeft);
		Shown(fireRight);
		GameObject boostEffect = Obj("BoostEffect", bike, new Vector3(0, 1, -1.5f));
		GameObject boy = Obj("BoyRacer", player, new Vector3(0, 1.5f, 0));	// child 1
		GameObject girl = Obj("GirlRacer", player, new Vector3(0, 1.5f, 0));	// child 2
		GameObject magnet = Obj("MagnetEffect", player, new Vector3(0, 1, 0));
		magnet.AddComponent<RotateMagnet>();
		magnet.SetActive(false);
		GameObject shadow = Obj("PlayerShadow", null, new Vector3(0.1f, -1.5f, 0.1f));

		PlayerAnimationHandler anim = player.AddComponent<PlayerAnimationHandler>();
		anim.PlayerAnimationBoy = RiderAnimation(boy);
		anim.PlayerAnimationGirl = RiderAnimation(girl);
		anim.PlayerAnimation = anim.PlayerAnimationBoy;

		// ---- camera ----
		GameObject cam = Obj("Main Camera", null, new Vector3(0, 6, -12), "MainCamera");
		cam.AddComponent<Camera>();
		CameraHandler camHandler = cam.AddComponent<CameraHandler>();
		camHandler.target = player.transform;
		camHandler.distance = 12;
		camHandler.height = 5;
		CameraShakeManager shake = cam.AddComponent<CameraShakeManager>();

		// ---- the road: two sections leapfrog ahead of the camera, city and then desert ----
		GameObject manager = new GameObject("GamePlayManager");
		TrackLevelHandler tracks = manager.AddComponent<TrackLevelHandler>();
		SurfaceMovement surface = manager.AddComponent<SurfaceMovement>();
		GameObject city1 = Section("City road 1", -40), city2 = Section("City road 2", -40 + RoadLength);
		GameObject desert1 = Section("Desert road 1", -4000), desert2 = Section("Desert road 2", -4000 - RoadLength);
		tracks.firstTrack = new[] { Track("City 1", city1), Track("Desert 1", desert1) };
		tracks.secondTrack = new[] { Track("City 2", city2), Track("Desert 2", desert2) };
		tracks.mainCamera = cam.transform;
		tracks.surfaceMovement = surface;
		surface.mainCamera = cam.transform;
		surface.firstTrack = city1.transform;
		surface.secondTrack = city2.transform;
		surface.Track1Reference = tracks.firstTrack[0].trackRefPoint;
		surface.Track2Referece = tracks.secondTrack[0].trackRefPoint;
		surface.Tracks = new[] { city1.transform, city2.transform, desert1.transform, desert2.transform };
		surface.TracksPos = new Vector3[4];
		surface.handleTracks = tracks;

		// ---- managers ----
		GamePlayHandler game = manager.AddComponent<GamePlayHandler>();
		ObstacleCreation obstacles = manager.AddComponent<ObstacleCreation>();
		obstacles._trafficGroups = traffic;
		obstacles._policeCar = police;
		ObsticleGeneration generation = manager.AddComponent<ObsticleGeneration>();
		PowerUpManager powerUps = manager.AddComponent<PowerUpManager>();
		powerUps._powerUps = new[] { doubleScore, coinPuller };
		BoostController boost = manager.AddComponent<BoostController>();
		TutorialManager tutorial = manager.AddComponent<TutorialManager>();
		tutorial.TutorialCar = tutorialCar;
		manager.AddComponent<DailyBonusHandler>();
		manager.AddComponent<InputHandler>();

		GameObject scoreObject = new GameObject("ScorehandlerManager");
		ScoreHandler score = scoreObject.AddComponent<ScoreHandler>();
		score._Player = player;
		score.CoinCollectionEffect = coinEffect;
		Sounds();

		// the rider's script last: it points at most of the above
		PlayerController pc = player.AddComponent<PlayerController>();
		pc._mCamera = cam;
		pc.PlayerShadow = shadow;
		pc.mTBikegameObject = bike.transform;
		pc._fLeftLimit = LeftLimit;
		pc._fRightLimit = RightLimit;
		pc._fSmooth = 5;
		pc.CameraHandlervar = camHandler;
		pc.CameraShakeManagerVar = shake;
		pc._loadedDiedPlayer = diedPlayer;
		pc._loadedDiedPlayerGirl = diedGirl;
		pc._loadedBikeDiedPlayer = bikes;
		pc.DoubbleScore = doubleScore;
		pc.CoinPuller = coinPuller;
		pc.ActivateBoyRacer = boy;
		pc.ActivategirlRacer = girl;
		pc.BoostControllerVar = boost;
		pc.CoinPullerMagnetEffect = magnet;
		pc.GamePlayEffect = effects;
		player.AddComponent<PlayerStatusHandler>()._loadedDiedPlayer = diedPlayer;

		boost.PlayerControllervar = pc;
		boost._gboostEffect = boostEffect;
		boost._FireBoostLeft = fireLeft;
		boost._FireBoostRight = fireRight;
		boost._fBoostminSpeed = 0;
		boost._fBoostmaxSpeed = 50;
		boost._fminBoost = 0;
		boost._fProgressBarminscale = 0;
		boost._fTutorialProgressBarminscale = 0;

		generation.player = player;
		generation._fAiGenerationDistence = 150;
		generation.createObstacles = obstacles;
		generation.GamePlayHandlervar = game;
		generation.TutorialManagerVar = tutorial;

		score.PlayerControllervar = pc;

		game.player = player;
		game.PlayerControllerScriptvar = pc;
		game.ObstacleCreationScriptvar = obstacles;
		game.TrackLevelHandlerScriptvar = tracks;
		game.BoostControllerScriptVar = boost;
		game.CameraHandlerScriptvar = camHandler;
		game.CameraShakeManagerVar = shake;
		game.SurfaceMovementScriptvar = surface;
		game.PowerUpManagervar = powerUps;
		game.ScoreHandlervar = score;
	}

	// ---- parts ----

	/// The rider's animation clips (PlayerAnimationHandler plays them by name).
	static Animation RiderAnimation(GameObject rider)
	{
		Animation anim = rider.AddComponent<Animation>();
		foreach(string clip in new[] { "Idle", "RightTurn", "RightTurnIdle", "LeftTurn", "LeftTurnIdle", "Boost", "BoostPosition", "BoostIdle", "InitialJump", "SettleInGround", "AirJump" })
			anim.AddClip(Clip(clip, clip == "Idle" ? 1f : 0.5f), clip);
		return anim;
	}

	/// One road section: surface (RoadBase) from z to z + RoadLength, side walls, and its end point.
	static GameObject Section(string name, float z)
	{
		GameObject section = Obj(name, null, new Vector3(0, 0, z));
		float mid = z + RoadLength / 2;
		Box(Obj("Road", section, new Vector3(0, -0.5f, mid), "RoadBase"), new Vector3(16, 1, RoadLength));
		Box(Obj("Left wall", section, new Vector3(LeftLimit, 1.5f, mid), "SideWall"), new Vector3(1, 3, RoadLength));
		Box(Obj("Right wall", section, new Vector3(RightLimit, 1.5f, mid), "SideWall"), new Vector3(1, 3, RoadLength));
		Obj("End", section, new Vector3(0, 0, z + RoadLength));
		return section;
	}

	static TrackInfo Track(string name, GameObject section)
	{
		TrackInfo info = new TrackInfo();
		info.trackName = name;
		info.track = section;
		info.totalLoops = 3;
		info.trackRefPoint = section.transform.Find("End");
		info.obstacleCreatPoint = info.trackRefPoint;
		return info;
	}

	/// A thrown rider: flies up and forward, bleeds where it lands on the road.
	static GameObject DiedRider(string name, GameObject blood)
	{
		GameObject go = Obj(name, null, new Vector3(0, 1, 0));
		Box(go, new Vector3(0.8f, 0.8f, 0.8f));
		Body(go, true);
		go.AddComponent<DiedPlayerForce>().BloodEffect = blood;
		go.AddComponent<DiedPlayerScript>();
		Shown(Obj(name + " body", go, go.transform.position));
		return Asset(go);
	}

	/// An effect that removes itself after delay seconds.
	static GameObject Timed(string name, float delay)
	{
		GameObject go = Obj(name, null, Vector3.zero);
		go.AddComponent<DestroyObjectScript>().DelayTime = delay;
		Shown(go);
		return Asset(go);
	}

	/// The new-high-score effect: stars blown apart, seen by their own camera.
	static GameObject StarEffect()
	{
		GameObject starCamera = Timed("StarCamera", 1.5f);
		GameObject go = Obj("HighScoreEffect", null, Vector3.zero);
		StoneExplosion boom = go.AddComponent<StoneExplosion>();
		boom.camera = starCamera;
		boom.power = 200;
		boom.destroyTime = 1.5f;
		Collider[] stars = new Collider[4];
		for(int i = 0; i < stars.Length; i++)
		{
			GameObject star = Obj("Star" + (i + 1), go, new Vector3((i - 1.5f) * 0.02f, 0, 0), "StarEffect");	// within the explosion's radius
			stars[i] = Box(star, new Vector3(0.3f, 0.3f, 0.3f), true);
			Body(star, false);
			Shown(star);
		}
		boom.colliders = stars;
		return Asset(go);
	}

	/// A power-up on the road: the rider picks it up by touching it; it goes after 15 s of riding.
	static GameObject PowerUp(string name, string tag, string model)
	{
		GameObject go = Obj(name, null, new Vector3(0, 1, 0), tag);
		Box(go, new Vector3(2, 2, 4), true);
		GameObject shown = Obj(model, go, go.transform.position);
		Shown(shown);
		if(model == "Magnet")
			shown.AddComponent<RotateMagnet>();
		else
			shown.AddComponent<RotatePlane>();
		ObJectDestroyManager timer = go.AddComponent<ObJectDestroyManager>();
		timer.DelayTime = 15;
		timer.child = shown;
		return Asset(go);
	}

	static GameObject PoliceCar()
	{
		GameObject go = Obj("PoliceCar", null, new Vector3(0, 0.9f, 0), "PoliceCar");
		Box(go, new Vector3(2.2f, 1.8f, 4.6f));
		Shown(go);
		PoliceCarAi ai = go.AddComponent<PoliceCarAi>();
		ai.RedBlinlingIndicator = Obj("Red light", go, new Vector3(-0.4f, 2, 0));
		ai.BlueBlinkingIndicator = Obj("Blue light", go, new Vector3(0.4f, 2, 0));
		Shown(ai.RedBlinlingIndicator);
		Shown(ai.BlueBlinkingIndicator);
		ai.EvadeFromPolicePopUp = Screens.Prefab("EvadePersuitPopUp");
		// its own group until ObstacleCreation puts it in one (so `open PoliceCar` works too)
		AIParentDestroy own = go.AddComponent<AIParentDestroy>();
		own.PowerGenerationPoint = new Transform[0];
		ai.AIParentDestroyvar = own;
		return Asset(go);
	}

	/// The tutorial's car, kept 67 ahead at x 0 until the rider has collected money from it.
	static GameObject TutorialCar()
	{
		GameObject group = Obj("TutorialCar", null, Vector3.zero);
		AIParentDestroy parent = group.AddComponent<AIParentDestroy>();
		parent.PowerGenerationPoint = new Transform[0];
		// faster than traffic, so the rider closes in slowly enough to line up beside it
		Car(group, "Tutorial car", "TutorialCar", 0, 0).GetComponent<AIHandler>()._fCarSpeed = 60;
		return Asset(group);
	}

	// ---- traffic ----

	/// Traffic groups: cars in lanes at z offsets; some turn one lane; some carry a power-up spot.
	static GameObject[] Traffic()
	{
		var groups = new List<GameObject>();
		GameObject g;
		g = Group("Traffic 1");
		Car(g, "Sedan", "LeftAiCar", -4, 0);
		Car(g, "Taxi", "RightAiCar", 4, 12);
		groups.Add(Done(g));

		g = Group("Traffic 2");
		Truck(g, "Goods truck", "AI", 0, 0);
		GameObject hatch = Car(g, "Hatchback", "RightAiCar", 4, 25);
		Done(g, Obj("Power spot", hatch, new Vector3(-4, 1, 25)));
		groups.Add(g);

		g = Group("Traffic 3");
		Car(g, "Van", "LeftMiddleAiCar", -4, 0, AIHandler.AICarStatus.RightTurn, 2.4f, 2.4f, 5f);
		Car(g, "Sedan", "RightAiCar", 4, 15);
		groups.Add(Done(g));

		g = Group("Traffic 4");
		Car(g, "Sedan", "MiddleLeft", 0, 0, AIHandler.AICarStatus.LeftTurn);
		Car(g, "Hatchback", "RightMiddleAiCar", 4, 30, AIHandler.AICarStatus.LeftTurn);
		groups.Add(Done(g));

		g = Group("Traffic 5");
		Truck(g, "Wood log truck", "RightAiCar", 4, 0);
		Car(g, "Taxi", "LeftAiCar", -4, 15);
		Truck(g, "Bus", "MiddleRight", 0, 35, AIHandler.AICarStatus.RightTurn);
		groups.Add(Done(g));

		g = Group("Traffic 6");
		GameObject sedan = Car(g, "Sedan", "AI", 0, 0);
		Done(g, Obj("Power spot", sedan, new Vector3(-4, 1, 0)));
		groups.Add(g);
		return groups.ToArray();
	}

	static GameObject Group(string name)
	{
		GameObject g = Obj(name, null, Vector3.zero, "Enemy");	// a revive removes the oldest live group, the one beside the rider
		g.AddComponent<AIParentDestroy>();
		return g;
	}

	static GameObject Done(GameObject group, params GameObject[] powerSpots)
	{
		AIParentDestroy parent = group.GetComponent<AIParentDestroy>();
		parent.PowerGenerationPoint = new Transform[powerSpots.Length];
		for(int i = 0; i < powerSpots.Length; i++)
			parent.PowerGenerationPoint[i] = powerSpots[i].transform;
		return Asset(group);
	}

	static GameObject Truck(GameObject group, string name, string tag, float x, float z, AIHandler.AICarStatus state = AIHandler.AICarStatus.Idle)
	{
		GameObject truck = Car(group, name, tag, x, z, state, 2.8f, 3.2f, 10f);
		truck.GetComponent<AIHandler>()._fCarSpeed = 30;
		return truck;
	}

	/// A car of a traffic group, standing on the road in lane x, z ahead of the group's origin.
	static GameObject Car(GameObject group, string name, string tag, float x, float z,
		AIHandler.AICarStatus state = AIHandler.AICarStatus.Idle, float w = 2.2f, float h = 1.8f, float l = 4.4f)
	{
		GameObject car = Obj(name, group, new Vector3(x, h / 2, z), tag);
		Box(car, new Vector3(w, h, l));
		Shown(car);
		AIHandler ai = car.AddComponent<AIHandler>();
		ai._fCarSpeed = 40;
		ai.eAICarState = state;
		ai._mfAiCarActiveDistence = 45;
		ai._fIndicatorActivationD = 25;
		ai.CoinCollectCarDistence = 3.5f;
		ai.AIParentDestroyvar = group.GetComponent<AIParentDestroy>();
		GameObject left = Obj("Left indicator", car, new Vector3(x - w / 2, h / 2, z - l / 2));
		GameObject right = Obj("Right indicator", car, new Vector3(x + w / 2, h / 2, z - l / 2));
		Shown(left);
		Shown(right);
		ai._tLeftShinningIndicator = left.transform;
		ai._tRightShinningIndicator = right.transform;
		ai._tLeftLight = left.transform;
		ai._tRightLight = right.transform;
		return car;
	}

	// ---- sound: one source a sound, blank clips ----

	static void Sounds()
	{
		GameObject go = new GameObject("SoundManager");
		SoundManager sound = go.AddComponent<SoundManager>();
		sound._bgMusic = Source(go, "BGMusic", 60);
		sound._bikeNormal = Source(go, "BikeNormal", 2);
		sound._bikeBoost = Source(go, "BikeBoost", 2);
		sound._policeChase = Source(go, "PoliceSiren", 2);
		sound._vehicleCross = Source(go, "VehicleCross", 1);
		sound._playerFall = Source(go, "PlayerFall", 1);
		sound._gameOver = Source(go, "GameOver", 2);
		sound._gameOverClips = new[] { Sound("GameOver", 2), Sound("Crash", 2), Sound("Busted", 2) };
		sound._doubbleScorePower = Source(go, "DoubbleScorePower", 1);
		sound._magnetPower = Source(go, "MagnetPower", 1);
		sound._highScore = Source(go, "HighScore", 1);
		sound._coins = Source(go, "Coins", 0.5f);
	}

	static AudioSource Source(GameObject parent, string name, float length)
	{
		AudioSource source = Obj(name, parent, Vector3.zero).AddComponent<AudioSource>();
		source.clip = Sound(name, length);
		source.playOnAwake = false;
		return source;
	}
}
