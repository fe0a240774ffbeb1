// The scene the game was built with, written as code: every object the scripts look up, the
// inspector values they read, the prefabs and poolers, the animation events that only clips called,
// and the button targets. Art is a blank placeholder (a Renderer with a material, a blank AudioClip).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the game's whole object tree in code under one root and wires the scripts together
/// through their public fields. Build resets the engine and keeps the root and its Prefabs child
/// inactive while it adds, in turn: controllers, cameras, the board, effect poolers, plates,
/// hazards, the player, and a canvas of panels, popups and shop. It then fills empty clip and
/// material fields and activates the root last. Prefabs stays off, so its templates never run. New,
/// Ui, Text, Art and Trigger make objects; Pooler and Slider set fields by name through reflection;
/// Popup2000 and Carousel lay out repeated UI. Several names and child orders here are read back by
/// Program.Show.
/// </summary>
public static class Scene
{
	/// <summary>
	/// The face colours, in the same order as the player's faces: index 0 red points down, 1 blue
	/// up, 2 green left, 3 orange right, 4 yellow back and 5 purple forward. Each name is both the
	/// face object's name and its tag.
	/// </summary>
	static readonly string[] colours = { "red", "blue", "green", "orange", "yellow", "purple" };

	/// <summary>The scene's root; the prefabs sit in its inactive child "Prefabs".</summary>
	public static GameObject Root { get; private set; }

	/// <summary>Starts an empty world (prefs read back from PLAYERPREFS_FILE) and builds the scene in it.</summary>
	public static GameObject Build()
	{
		Engine.Reset();
		// The root is off while objects are added, so nothing under it wakes on a half-built tree.
		// It is switched on as the last step of Build.
		var root = Root = new GameObject("Scene");
		root.SetActive(false);
		var prefabs = New("Prefabs", root);
		// Prefabs stays inactive even after the root is turned on, so the templates under it never
		// run themselves; only their pooled copies do.
		prefabs.SetActive(false);

		// ---- controllers (GameController wakes first) ----
		var gcObj = New("GameController", root, "GameController");
		var gc = gcObj.AddComponent<GameController>();
		gc.platformSize = 4;
		gc.trainingDone = true;
		gc.spinEnabled = true;
		gc.enableBombDebris = true;
		gc.coinApperanceGap = 10;
		gc.levelUpFrequency = 15;
		gc.plateSpawnGapNew = 12;
		gc.plateExplosionDelayNew = 20;
		gc.enemyDuration = 15;
		gc.enemyMoveTime = 2;
		gc.enemyAppearanceScore = 3;
		// A chained assignment, so all five factors get 2.
		gc.levelUpFrequencyFactor = gc.plateSpawnGapFactor = gc.plateExplosionDelayFactor = gc.enemyDurationFactor = gc.enemyMoveFactor = 2;
		gc.healthScaleDecFactor = 0.02f;
		gc.healthScaleDecFactorActual = 0.01f;
		gc.healthWarningThreshold = 30;
		gc.spikeAppearanceFrequency = 10;
		gc.plateSpawnSecondsGapArr = new[] { 3 };
		gc.spikeHazardScoreMilestones = new List<string> { "20", "40" };

		var themes = New("ThemesProcessor", root).AddComponent<ThemesProcessor>();
		themes.themesCount = 4;
		var gplay = New("GooglePlay", root).AddComponent<GooglePlaySetup>();
		var ads = New("Ads", root).AddComponent<AdProcessorScript>();
		ads.rewardedAdsCoins = 20;
		var colourManager = New("ColorManager", root).AddComponent<ColorManager>();
		colourManager.texture = new Material("Texture");
		colourManager.topGradient = new Material("TopGradient");
		// Six entries per array, one per colour index. For example, i = 2 gives background (0.2,
		// 0.2, 0.3), emission (0.3, 0.2, 0.2) and top gradient (0.2, 0.3, 0.2).
		for (int i = 0; i < 6; i++)
		{
			colourManager.bkgrndColors[i] = new Color(0.1f * i, 0.2f, 0.3f);
			colourManager.textureEmissions[i] = new Color(0.3f, 0.1f * i, 0.2f);
			colourManager.topGradientColors[i] = new Color(0.2f, 0.3f, 0.1f * i);
		}
		New("GameplayManager", root).AddComponent<GameplayManager>();
		New("BombResidue", root).AddComponent<BombResidueProcessor>();

		// ---- cameras, light, splash ----
		var cam = New("Main Camera", root, "MainCamera", new Vector3(-16, 20, -16));
		// The main camera sits at (-16, 20, -16), on the line x = z. It is tagged MainCamera, and
		// so is the splash camera below.
		cam.AddComponent<Camera>();
		cam.AddComponent<MainCamScript>();
		cam.AddComponent<CameraQuake>();
		cam.AddComponent<ControllingCameraAspectScript>();
		// The look-at target is an empty object at the origin, the centre of the board.
		cam.AddComponent<ViewShiftScript>().lookatDummy = New("LookAt", root).transform;
		var splashCam = New("Splash Camera", root, "MainCamera", new Vector3(-181, 3, -26));
		splashCam.AddComponent<Camera>();
		splashCam.AddComponent<SplashCamScript>();
		// Chained, so the Camera goes on the same object as ThemeCamScript; the light below is
		// built the same way.
		New("Theme Camera", root).AddComponent<ThemeCamScript>().gameObject.AddComponent<Camera>();
		New("Light", root).AddComponent<Light>().gameObject.AddComponent<LightScript>();
		Art(New("MainFade", root)).AddComponent<MainFadeIn>();
		Art(New("ThemeFade", root)).AddComponent<ThemeFadeInScript>();
		var eventSystem = New("EventSystem", root, "EventSystem");
		eventSystem.AddComponent<EventSystem>();
		eventSystem.AddComponent<EventSystemMain>();

		// ---- board ----
		var platform = Art(New("Platform", root, null, new Vector3(0, -0.5f, 0), new Vector3(16, 1, 16)));
		// The platform spans x and z from -8 to 8 with its top at y 0: centre y -0.5, height 1,
		// width 16.
		platform.AddComponent<PlatformScript>().colLst = new List<Color> { Color.white, Color.black };
		platform.AddComponent<PlatformTest>();
		// Ten floor colours: i = 0..9 sets red from 0.0 to 0.9.
		Art(New("Floor", root, null, new Vector3(0, -2, 0))).AddComponent<FloorScript>().colorLst = Enumerable.Range(0, 10).Select(i => new Color(0.1f * i, 0.5f, 0.5f)).ToList();
		var tiles = New("Tiles", root);
		tiles.AddComponent<MeshFilter>();
		Art(tiles).AddComponent<CombineMeshes>();
		// Tiles lie on a 4-unit grid with x = i % 4 * 4 - 6 and z = i / 4 * 4 - 6. For example, i
		// = 5 gives (-2, -2) and i = 15 gives (6, 6). These are the 16 cells Program.Show prints.
		for (int i = 0; i < 16; i++) New("Tile", tiles, null, new Vector3(i % 4 * 4 - 6, 0, i / 4 * 4 - 6)).AddComponent<MeshFilter>();
		var boundary = Art(New("Boundary", root));
		// Four trigger walls sit just past the platform's edges at ±9, each 18 long and 4 high,
		// each tagged with its own name.
		foreach (var (tag, at, size) in new[] { ("UpperCollider", new Vector3(0, 2, 9), new Vector3(18, 4, 1)), ("LowerCollider", new Vector3(0, 2, -9), new Vector3(18, 4, 1)),
			("LeftCollider", new Vector3(-9, 2, 0), new Vector3(1, 4, 18)), ("RightCollider", new Vector3(9, 2, 0), new Vector3(1, 4, 18)) })
		{
			var wall = Trigger(Art(New(tag, boundary, tag, at, size)));
			wall.AddComponent<CollideFadeIn>();
			wall.AddComponent<ContactColorTransition>();
		}
		Art(New("ForceField", boundary, null, new Vector3(0, 200, 0)));
		var themesParent = New("Themes", root).AddComponent<ThemesParentScript>();
		for (int i = 0; i < 4; i++) Art(New("Theme" + i, themesParent.gameObject));
		Art(New("TrainingTheme", root)).AddComponent<TrainingThemeScript>();
		var rippler = New("Ripples", root).AddComponent<Ripple1Processor>();
		var ripple = New("Ripple", prefabs);
		var rippleChild = Art(New("Ring", ripple, "Ripple1"));
		var rippleCreator = rippleChild.AddComponent<Ripple1Creator>();
		// The ring's clip calls KillRipple on its Ripple1Creator 1.5 s in.
		rippleChild.AddComponent<Animator>().OnBool(null, false, 1.5f, rippleCreator, "KillRipple");
		// A pool of four ripples that grows when more are asked for (see Pooler).
		rippler.ripplePoolerObj = Pooler<ObjectPooler>(root, "RipplePooler", ripple, 4).gameObject;
		var notice = Art(New("Notice", root, null, new Vector3(0, 5, 12)));
		notice.AddComponent<NoticeScript>();
		notice.AddComponent<PerpetualRotationScript>().rotationSpeed = 20;
		// The debris waits far off the board at (100, 0.35, 100) with four physics pieces.
		var debris = New("Debris", root, null, new Vector3(100, 0.35f, 100));
		debris.AddComponent<ExplosionCube>();
		for (int i = 0; i < 4; i++) Art(New("Piece", debris)).AddComponent<Rigidbody>();
		// PlatesCreator and ObjectPoolerMulti, which nothing calls, make plain plates off the board.
		var oldPlate = Art(New("OldPlate", prefabs));
		oldPlate.AddComponent<Animator>();
		var creator = New("PlatesCreator", root, null, new Vector3(0, 0, 40)).AddComponent<PlatesCreator>();
		// Every colour field gets the same plain plate template, and so do the six fields of
		// ObjectPoolerMulti below.
		creator.prefab = creator.bluePrefab = creator.orangePrefab = creator.greenPrefab = creator.yellowPrefab = creator.purplePrefab = oldPlate;
		var multi = New("PlatesMulti", root).AddComponent<ObjectPoolerMulti>();
		multi.redPlate = multi.bluePlate = multi.greenPlate = multi.yellowPlate = multi.orangePlate = multi.purplePlate = oldPlate;
		Art(New("RedQuad", root, null, new Vector3(0, 0, 40))).AddComponent<TestRedQuad>();

		// ---- effects and their poolers ----
		var flashCube = New("FlashCube", prefabs);
		flashCube.AddComponent<FlashCubeCreator>();
		Art(New("Cube", flashCube));
		// Eight flash cubes. The game controller gets the pooler's object, not the template.
		var flashPooler = Pooler<ObjectPooler>(root, "FlashPooler", flashCube, 8);
		flashPooler.gameObject.tag = "FlashPooler";
		gc.flashCubePrefab = flashPooler.gameObject;
		var landEffect = New("LandEffect", prefabs);
		var landFade = New("Fade", landEffect);
		Art(New("Quad", landFade));
		landFade.AddComponent<CubeLandEffectFade>();
		// The tag goes on the pooler object, not on the prefab.
		Pooler<ObjectPooler>(root, "LandEffectPooler", landEffect, 4).gameObject.tag = "LandEffectPooler";
		var icoSphere = New("IcoSphere", prefabs);
		icoSphere.AddComponent<IcoSphereCreator>();
		// The trigger is the sphere child, at three times the parent's size.
		Trigger(Art(New("Sphere", icoSphere, null, Vector3.zero, new Vector3(3, 3, 3)))).AddComponent<IcoSphereCollider>();
		Pooler<ObjectPooler>(root, "IcoSpherePooler", icoSphere, 4).gameObject.tag = "FlashPoolerIcoSphereSlow";
		var bomb = New("Bomb", prefabs);
		bomb.AddComponent<ParticleSystemRenderer>();
		bomb.AddComponent<PlateExplodeParticleScript>();
		// The bomb template feeds two poolers; the squish pooler also carries
		// GrapesSquishPoolerScr on its own object.
		var bombPooler = Pooler<ObjectPooler>(root, "BombPooler", bomb, 4).gameObject;
		bombPooler.tag = "BombPooler";
		var squishPooler = Pooler<ObjectPooler>(root, "SquishPooler", bomb, 4);
		squishPooler.gameObject.AddComponent<GrapesSquishPoolerScr>();
		var coinUp = Art(New("CoinUp", prefabs));
		coinUp.AddComponent<CoinUpDestroy>();
		var coinUpPooler = Pooler<ObjectPooler>(root, "CoinUpPooler", coinUp, 4).gameObject;
		var ring = Art(New("LevelRing", prefabs));
		ring.AddComponent<RingElevateScript>().targetY = 6;

		// ---- plates ----
		var pp = New("PlatesProcessor", root, "PlatesProcessor").AddComponent<PlatesProcessor>();
		pp.gameCntrl = gcObj;
		var plateParent = New("PlateParent", prefabs);
		plateParent.AddComponent<ParentPlateScript>();
		// Sixteen plate parents, as many as there are tiles.
		pp.plateParentPoolerObj = Pooler<ObjectPooler>(root, "PlateParentPooler", plateParent, 16).gameObject;
		// A plate: a thin slab well inside its tile, held by its clips just under its floating parent, so only
		// the face down touches it; the ExplodePlate clip counts down and blows it up late (NearingDeath 1.5 s,
		// OnTheEdge 2.5 s, Death 3.25 s).
		var plate = Trigger(Art(New("Plate", prefabs, "red")));
		var plateAnim = plate.AddComponent<Animator>();
		var exploder = plate.AddComponent<PlateExploder>();
		// In the parent's space, the slab runs from y -0.5 to -0.1 and is 2.4 across.
		plateAnim.Hold(new Vector3(0, -0.3f, 0), new Vector3(2.4f, 0.4f, 2.4f));
		// Both events fire 3.3 s into ExplodePlate, just after the 3.25 s Death mark.
		plateAnim.OnBool("ExplodePlate", true, 3.3f, exploder, "PlayExplodeSound");
		plateAnim.OnBool("ExplodePlate", true, 3.3f, exploder, "EnableKilling");
		// 36 plates. This pooler type also takes a base material.
		var platePooler = Pooler<ObjectPoolerAndMaterialTag>(root, "PlatePooler", plate, 36);
		platePooler.baseMaterial = new Material("Plates");
		// The plates processor and the game controller share one plate pooler.
		pp.platePoolerObj = gc.platesPooler = platePooler.gameObject;
		// Grapes, ghosts and grenades reuse the same plate template through different pooler
		// types.
		pp.grapesPoolerObj = Pooler<ObjectPoolerAndTag>(root, "GrapesPooler", plate, 36).gameObject;
		var ghosts = Pooler<ObjectPoolerAndGhostMaterialTag>(root, "GhostsPooler", plate, 16);
		ghosts.materials = new List<Material> { new Material("Ghost") };
		pp.ghostsPoolerObj = ghosts.gameObject;
		pp.grenadesPoolerObj = Pooler<ObjectPoolerAndTag>(root, "GrenadesPooler", plate, 36).gameObject;
		// A second flash-cube pool, 36 strong and with a material, kept apart from the 8-strong
		// one the game controller holds.
		pp.flashCubePrefab = Pooler<ObjectPoolerAndMaterial>(root, "FlashCubePooler", flashCube, 36).gameObject;
		var soul = New("MatchBeamSoul", prefabs);
		soul.AddComponent<MatchBeamSoulEscapeCreator>();
		soul.AddComponent<MatchBeamCreator>();
		Art(New("Beam", soul));
		pp.matchBeamSoulPrefab = Pooler<ObjectPooler>(root, "MatchBeamSoulPooler", soul, 4).gameObject;
		// Makes a floating-number template with plusoneCreator plus any extra scripts, and returns
		// the object of a four-copy pooler for it.
		GameObject Popup(string name, params Type[] scripts)
		{
			var popup = Art(New(name, prefabs));
			popup.AddComponent<plusoneCreator>();
			foreach (var s in scripts) popup.AddComponent(s);
			return Pooler<ObjectPooler>(root, name + "Pooler", popup, 4).gameObject;
		}
		pp.plusonePrefab = Popup("PlusOne");
		pp.plustwoPrefab = Popup("PlusTwo");
		pp.plusthreePrefab = Popup("PlusThree");
		pp.minusonePrefab = Popup("MinusOne", typeof(MinusOneCreatorScript));

		// ---- enemy, spikes, coins ----
		var ep = New("EnemyProcessor", root, "EnemyController").AddComponent<EnemyProcessor>();
		ep.platesProc = pp;
		ep.gameCntrl = gc;
		// Four blank move sounds are set here because Blanks fills only single AudioClip fields,
		// not arrays.
		ep.enemyMoveSounds = Enumerable.Range(0, 4).Select(i => new AudioClip()).ToArray();
		var enemy = Art(New("Enemy", prefabs));
		enemy.AddComponent<EnemyAI>();
		// The enemy's hit box is a 0.9 trigger child, with EnemyCollider on it.
		Trigger(New("EnemyCollider", enemy, null, Vector3.zero, new Vector3(0.9f, 0.9f, 0.9f))).AddComponent<EnemyCollider>();
		ep.enemyPrefab = Pooler<ObjectPooler>(root, "EnemyPooler", enemy, 2).gameObject;
		var spikes = New("SpikesHazard", root).AddComponent<SpikesHazardScript>();
		spikes.gameProcessor = gcObj;
		spikes.platesProcessor = pp.gameObject;
		// A spike: eight spikes under the tile (the first one's box is the hit), then the shadow. Its clip: the
		// shadow grows as a warning, the spikes burst up with a shake, sink, and the clip ends (Reset).
		var spike = New("Spike", prefabs);
		// Spike clip timeline: shadow work starts at 0 s; at 2.5 s the shake starts and the hit
		// box rises; at 3.5 s it sinks, the shake stops and the shadow contracts; Reset comes at
		// 4.5 s.
		var spikeAnim = spike.AddComponent<Animator>();
		var spikeScript = spike.AddComponent<SpikeHazardScript>();
		// The first child, Spikes, is the 3 x 1 x 3 trigger with SpikeScript; Spike1 to Spike7 are
		// art only.
		var spikeHit = Trigger(Art(New("Spikes", spike, null, Vector3.zero, new Vector3(3, 1, 3))));
		spikeHit.AddComponent<SpikeScript>();
		for (int i = 1; i < 8; i++) Art(New("Spike" + i, spike));
		Art(New("Shadow", spike, null, new Vector3(0, -0.5f, 0)));
		spikeAnim.OnBool("AnimateSpikeHazard", true, 0, spikeScript, "EnableShadowWork");
		spikeAnim.OnBool("AnimateSpikeHazard", true, 2.5f, spikeScript, "EnableShake");
		// These two events take a transform and a position instead of a method. Together they put
		// the hit box up at y 1.5 from 2.5 s and back to 0 from 3.5 s.
		spikeAnim.OnBool("AnimateSpikeHazard", true, 2.5f, spikeHit.transform, new Vector3(0, 1.5f, 0));
		spikeAnim.OnBool("AnimateSpikeHazard", true, 3.5f, spikeHit.transform, Vector3.zero);
		spikeAnim.OnBool("AnimateSpikeHazard", true, 3.5f, spikeScript, "DisableShake");
		spikeAnim.OnBool("AnimateSpikeHazard", true, 3.5f, spikeScript, "ContractShadow");
		spikeAnim.OnBool("AnimateSpikeHazard", true, 4.5f, spikeScript, "Reset");
		spikes.spikePooler = Pooler<ObjectPooler>(root, "SpikePooler", spike, 2).gameObject;
		gc.spikeHazardProc = spikes.gameObject;
		var coins = New("CoinsProcessor", root, "CoinsProcessor").AddComponent<CoinsProcessor>();
		coins.platesProc = pp.gameObject;
		coins.gameCntrl = gcObj;
		coins.coinUpPoolerObj = coinUpPooler;
		// The coin is a trigger at twice the unit size.
		var coin = Trigger(Art(New("Coin", prefabs, null, Vector3.zero, new Vector3(2, 2, 2))));
		coin.AddComponent<CoinCreator>();
		coin.AddComponent<CoinCollision>();
		coins.coinCreatePoolerObj = Pooler<ObjectPooler>(root, "CoinPooler", coin, 2).gameObject;
		var coinFade = Art(New("CoinFade", prefabs));
		coinFade.AddComponent<CoinFadeAppearObjDestroy>();
		coins.coinFadeAppearPoolerObj = Pooler<ObjectPooler>(root, "CoinFadePooler", coinFade, 2).gameObject;

		// ---- the player: four theme skins of six coloured faces, then the trail ----
		var player = New("Player", prefabs, "Player", Vector3.zero, new Vector3(4, 4, 4));
		// The player template is at scale 4, with its own trigger collider carrying CubeRoll.
		Trigger(player).AddComponent<CubeRoll>();
		// Faces inset from the edges, so a face swinging past during a roll or a spin touches no plate.
		var faces = new[] { (Vector3.down, new Vector3(0.7f, 0.25f, 0.7f)), (Vector3.up, new Vector3(0.7f, 0.25f, 0.7f)), (Vector3.left, new Vector3(0.25f, 0.7f, 0.7f)),
			(Vector3.right, new Vector3(0.25f, 0.7f, 0.7f)), (Vector3.back, new Vector3(0.7f, 0.7f, 0.25f)), (Vector3.forward, new Vector3(0.7f, 0.7f, 0.25f)) };
		for (int t = 0; t < 4; t++)
		{
			var skin = Art(New("Skin" + t, player));
			// Each face sits at direction * 0.5, on the surface of the unit cube, and is thin
			// along that direction. For example, f = 2 makes a green face at (-0.5, 0, 0) sized
			// (0.25, 0.7, 0.7), named and tagged green. Every skin gets all six faces.
			for (int f = 0; f < 6; f++) Trigger(New(colours[f], skin, colours[f], faces[f].Item1 * 0.5f, faces[f].Item2)).AddComponent<PlateCollisionCheck>();
		}
		Art(New("Trail", player));
		// A larger trigger, 1.3 times the player, tagged PlayerColliderLarge.
		Trigger(New("LargeCollider", player, "PlayerColliderLarge", Vector3.zero, new Vector3(1.3f, 1.3f, 1.3f)));
		Art(New("Shadow", player)).AddComponent<PlayerShadow>();
		// The controller is given the template under Prefabs.
		gc.player = player;
		var shield = Art(New("ShieldAura", root, "Shield", new Vector3(0, 200, 0)));
		shield.AddComponent<PlayerShieldAuraScript>();
		shield.AddComponent<ShieldAura>().rotationSpeed = 90;
		var heartTop = New("HeartRiseTop", root);
		var heartRise = Art(New("HeartRise", heartTop)).AddComponent<HeartRise>();
		heartRise.topParent = heartTop;
		heartRise.bombPooler = bombPooler;
		// KillHeartAndBomb fires 1.5 s into the heart's clip.
		heartRise.gameObject.AddComponent<Animator>().OnBool(null, false, 1.5f, heartRise, "KillHeartAndBomb");
		var heartExplosion = New("HeartExplosion", root).AddComponent<HeartExplosionScript>();
		// Each effect's visible child starts inactive, as do the ones below.
		Art(New("Burst", heartExplosion.gameObject)).SetActive(false);
		var threeX = New("ThreeX", root).AddComponent<ThreeXScript>();
		Art(New("3X", threeX.gameObject)).AddComponent<ThreeXChildScript>().gameObject.SetActive(false);
		var fourX = New("FourX", root).AddComponent<FourXScript>();
		Art(New("6X", fourX.gameObject)).AddComponent<FourXChildScript>().gameObject.SetActive(false);
		var ringEffect = New("ComboRing", root).AddComponent<ComboRingEffect>();
		Art(New("Particles", ringEffect.gameObject)).SetActive(false);
		var ringSquare = New("ComboRingSquare", root).AddComponent<ComboRingEffectSquare>();
		for (int i = 0; i < 3; i++) Art(New("Ring" + i, ringSquare.gameObject)).AddComponent<RingElevateScript>().gameObject.SetActive(false);
		New("ComboCoins", root).AddComponent<ComboCoinRewardScript>().coinUpPoolerObj = coinUpPooler;
		// Three level rings from the LevelRing template built earlier.
		New("LevelUpEffect", root).AddComponent<LevelUpEffectProcScript>().pooler = Pooler<ObjectPooler>(root, "LevelRingPooler", ring, 3).gameObject;
		var skull = New("Skull", root).AddComponent<SkullScript>();
		skull.skullDiePlayerOffset = 3;
		skull.skullExpandHealthBarOffset = 40;
		var skullHead = Art(New("Head", skull.gameObject));
		var skullAnim = skullHead.AddComponent<Animator>();
		// The skull's events call OnStateEnter on fresh state objects, 0.5 s into SkullAppear and
		// 1 s into SkullRise. PlayAlarmSound comes 0.1 s into SkullExpand.
		skullAnim.OnBool("SkullAppear", true, 0.5f, new SkullTransition1(), "OnStateEnter");
		skullAnim.OnBool("SkullRise", true, 1f, new SkullTransition0(), "OnStateEnter");
		skullAnim.OnBool("SkullExpand", true, 0.1f, skullHead.AddComponent<SkullChildScript>(), "PlayAlarmSound");

		// ---- the screen: a canvas of panels ----
		var canvas = Ui("Canvas", root);
		canvas.AddComponent<CanvasMainScript>();
		// Buttons must stay the Canvas's first child, because Program.Show lists the children of
		// Canvas child 0.
		var buttons = Ui("Buttons", canvas);
		buttons.AddComponent<ButtonsGlobalScript>().enableButtons = true;
		var title = Ui("Title", buttons);
		title.AddComponent<Animator>();
		gc.titleObj = title;
		var menu = Ui("MainMenu", buttons);
		var menuAnim = menu.AddComponent<Animator>();
		var menuScript = menu.AddComponent<MainMenuScript>();
		// When IsMainMenuReturn turns true, the menu script is told at 0.5 s to set its away bool
		// and slide the gameplay buttons in; IsMainMenuAway true does the reverse. Program.Show
		// treats the menu as away while IsMainMenuReturn is true.
		menuAnim.OnBool("IsMainMenuReturn", true, 0.5f, menuScript, "SetMainMenuAwayBoolTrue");
		menuAnim.OnBool("IsMainMenuReturn", true, 0.5f, menuScript, "SlideInGamePlayButtons");
		menuAnim.OnBool("IsMainMenuAway", true, 0.5f, menuScript, "SetMainMenuAwayBoolFalse");
		menuAnim.OnBool("IsMainMenuAway", true, 0.5f, menuScript, "SlideOutGamePlayButtons");
		gc.mainButtonsObj = menu;
		Ui("Gifts", menu).AddComponent<GiftsButtonScript>();
		// FX, Like and Google sit in a row at y -700, at x -300, 0 and 300.
		Ui("FX", menu, new Vector3(-300, -700, 0)).AddComponent<FXButtonScript>();
		Ui("Like", menu, new Vector3(0, -700, 0)).AddComponent<LikeButtonScript>();
		Ui("Google", menu, new Vector3(300, -700, 0)).AddComponent<GoogleOptionsButtonScript>();
		var coinBuy = Ui("CoinBuy", menu);
		coinBuy.AddComponent<CoinBuyButtonScript>();
		var coinBuyParent = Ui("CoinBuyParent", coinBuy);
		coinBuyParent.AddComponent<CoinBuyParentScript>();
		// Gold is added before Grey, so it is child 0 of CoinBuyParent, the child Program.Show
		// checks.
		Art(Ui("Gold", coinBuyParent));
		Art(Ui("Grey", coinBuyParent));
		var clickEffect = Ui("ClickEffect", menu).AddComponent<ButtonClickEffectScript>();
		Art(Ui("Flash", clickEffect.gameObject)).SetActive(false);
		// The three side panels start at x 800, with 300 and 800 as their target and return x (see
		// Slider).
		var volume = Slider<VolumeButtonScript>(buttons, "VolumePanel");
		Art(Ui("SoundOff", volume.gameObject));
		Art(Ui("SoundOn", volume.gameObject));
		var like = Slider<LikeOptionsScript>(buttons, "LikePanel");
		like.gameObject.AddComponent<SocialScript>();
		like.gameObject.AddComponent<SharingScript>();
		Slider<GoogleOptionsScript>(buttons, "GooglePanel");

		var texts = Ui("GameTexts", canvas);
		texts.AddComponent<GameTextsScript>();
		var coinText = Text(texts, "Coins", "0");
		// One coin Text is shared by the game and coins controllers, and ScoreProcessor gets it
		// below too.
		gc.coinText = coins.coinText = coinText;
		Text(texts, "Hearts", "0").gameObject.AddComponent<HeartCountScript>();
		Text(texts, "Level", "1").gameObject.AddComponent<LevelNumTextScript>();
		var scoreText = Text(canvas, "Score", "0");
		scoreText.gameObject.AddComponent<Animator>();
		gc.scoreObj = scoreText.gameObject;
		// One score Text is shared by the game controller, the enemy processor and ScoreProcessor.
		gc.score = ep.score = scoreText;
		var sp = New("ScoreProcessor", root).AddComponent<ScoreProcessor>();
		sp.score = scoreText;
		sp.coins = coinText;
		sp.platesProc = pp.gameObject;
		sp.coinsProc = coins.gameObject;

		// Program.Show lists Gameplay's children as panels and skips Gameplay itself.
		var hud = Ui("Gameplay", canvas);
		var health = Ui("HealthContainer", hud, new Vector3(0, 800, 0)).AddComponent<HealthMainContainerScript>();
		var healthBar = Ui("HealthBar", health.gameObject).AddComponent<PlayerHealthScript>();
		Art(Ui("Bar", healthBar.gameObject));
		healthBar.gameCntrl = gcObj;
		healthBar.mainMenu = menu;
		health.particles = Art(Ui("Particles", health.gameObject));
		health.particles.AddComponent<ParticlesBeamUpScritp>();
		health.particles.SetActive(false);
		// The game controller and the plates processor share the health bar object.
		gc.healthBar = pp.healthBar = healthBar.gameObject;
		Art(Ui("AlarmLight", hud)).AddComponent<AlarmLightScript>();
		Ui("LevelUpMeter", hud).AddComponent<LevelUpMeter>();
		var gameplayButtons = Ui("GameplayButtons", hud, new Vector3(800, 0, 0)).AddComponent<GameplayButtonsScript>();
		// The gameplay buttons start at x 800 and move between 440 and 800.
		gameplayButtons.targetXVal = 440;
		gameplayButtons.returnTargetXval = 800;
		Ui("Pause", gameplayButtons.gameObject).AddComponent<PauseProcessorScript>();
		var gameButtons = Ui("GameButtons", hud).AddComponent<GameButtonsParentScript>();
		Ui("Shield", gameButtons.gameObject).AddComponent<ShieldEnableScript>().shieldEnableDuration = 30;
		Text(gameButtons.gameObject, "ShieldCount", "0").gameObject.AddComponent<ShieldCountScript>();
		Text(gameButtons.gameObject, "ShoeCount", "0").gameObject.AddComponent<ShoeCountScript>();
		var moveButtons = Ui("MoveButtons", hud, new Vector3(0, -1500, 0)).AddComponent<MoveButtonsScript>();
		// The move buttons wait at y -1500 and come up to -700.
		moveButtons.targetVal = -700;
		moveButtons.returnVal = -1500;
		Ui("Down", moveButtons.gameObject).AddComponent<DownButtonScript>();
		var cosmetic = Ui("MoveButtonsCosmetic", hud, new Vector3(0, -1500, 0)).AddComponent<MoveButtonsCosmetic>();
		// The cosmetic copy passes -650 on its way to -700, and returns to -1500.
		cosmetic.tempVertPos = -650;
		cosmetic.finalVertPos = -700;
		cosmetic.returnPos = -1500;
		var controls = Ui("Controls", hud).AddComponent<ControlsContainerScript>();
		controls.handChild = Ui("Hand", controls.gameObject).transform;
		controls.buttonChild = Ui("Button", controls.gameObject).transform;
		var timer = Ui("TimerHolder", hud, new Vector3(200, 0, 0));
		// The timer slides a unit a second, between its return place and its holder's x.
		var timerParent = Ui("MinuteTimer", timer, new Vector3(202, 0, 0)).AddComponent<MinuteTimerParentScript>();
		timerParent.returnXVal = 202;
		Text(timerParent.gameObject, "Time", "00:59").gameObject.AddComponent<MinuteTimerScript>();
		// The training text starts empty, and Program.Show leaves it out until it has content.
		var training = Text(hud, "TrainingText", "");
		training.gameObject.AddComponent<TrainingTextScript>();
		Art(Ui("Quad", training.gameObject));
		var levelUp = Ui("LevelUp", hud, new Vector3(60, 300, 0));
		var levelUpScript = levelUp.AddComponent<LevelUpScript>();
		// LevelUpReturned fires 1.5 s into EnableLevelUpEntry.
		levelUp.AddComponent<Animator>().OnBool("EnableLevelUpEntry", true, 1.5f, levelUpScript, "LevelUpReturned");
		Ui("FPS", canvas).AddComponent<FPSDisplay>();

		// ---- game over ----
		var gameOverPanel = Ui("GameOverPanel", canvas);
		var gameOverMenu = gameOverPanel.AddComponent<GameoverMenuScript>();
		gameOverMenu.mainMenu = menu;
		gameOverMenu.gameCntrl = gcObj;
		var gameOverAnim = gameOverPanel.AddComponent<Animator>();
		// The panel's clip: shown while IsGameOverAppear is false (it starts true, the panel away).
		gameOverAnim.Default("IsGameOverAppear", true);
		// Appear timeline while the bool is false: 0.5 s slide the gameplay buttons out, 1 s
		// interstitial ad, 3 s set the away flag. When the bool returns to true, the flag is
		// cleared at 0.5 s. Starting true also keeps the panel out of Program.Show, which counts
		// that bool as away.
		gameOverAnim.OnBool("IsGameOverAppear", false, 0.5f, gameOverMenu, "SlideOutGameplayButtons");
		gameOverAnim.OnBool("IsGameOverAppear", false, 1f, gameOverMenu, "DisplayInterstitialAd");
		gameOverAnim.OnBool("IsGameOverAppear", false, 3f, gameOverMenu, "SetGameoverAwayBoolTrue");
		gameOverAnim.OnBool("IsGameOverAppear", true, 0.5f, gameOverMenu, "SetGameoverAwayBoolFalse");
		gc.gameOverPanel = gameOverPanel;
		// The training game-over panel is bare, with no script.
		gc.gameOverPanelTraining = Ui("GameOverTraining", canvas);
		var gameOverNew = Ui("GameOverNew", canvas).AddComponent<GameOverNew>();
		gameOverNew.gameObject.AddComponent<Animator>();
		var highScore = Ui("HighScorePanel", canvas).AddComponent<HighScorePanelScript>();
		highScore.scoreText = Text(highScore.gameObject, "Best", "0");

		// ---- popups ----
		var playOptions = Ui("PlayOptions", canvas, new Vector3(0, 2000, -193)).AddComponent<PlayOptionsScript>();
		// These popups wait at y 2000 (the daily reward at 3200) with z -193; the exit popup is at
		// z -116.
		var help = Ui("HelpPopup", canvas, new Vector3(0, 2000, -193)).AddComponent<HelpPopupScript>();
		var helpSlide = Ui("Slides", help.gameObject).AddComponent<HelpSlideScript>();
		helpSlide.gridPoints = Enumerable.Range(0, 7).Select(i => i * 400f).ToArray();
		helpSlide.snapSpeed = 2000;
		helpSlide.leftWall = 50;
		helpSlide.rightWall = 2450;
		Ui("Dot", help.gameObject, new Vector3(-90, -213, -90)).AddComponent<DotMoveScript>();
		Ui("IntroPopup", canvas, new Vector3(0, 2000, -193)).AddComponent<RalnotorPopupScript>();
		Ui("DailyReward", canvas, new Vector3(0, 3200, -193)).AddComponent<DailyRewardPopupScript>();
		Ui("ExitGame", canvas, new Vector3(0, 2000, -116)).AddComponent<ExitCurrentGameScript>();
		// These three wait at x 2000 instead, and return there.
		var noCoins = Popup2000<NoCoinsPopupScript>(canvas, "NoCoinsPopup", "GET MORE COINS!");
		noCoins.returnPosVal = 2000;
		var resetLevel = Popup2000<ResetLevelPopUp>(canvas, "ResetLevelPopup", "RESET LEVEL?");
		resetLevel.returnPosVal = 2000;
		Popup2000<NoCoinsMessage>(canvas, "NoCoinsMessage", "NO COINS").returnPosVal = 2000;
		var plus20 = Ui("Plus20", canvas).AddComponent<Plus20GrannyScript>();
		var plus20Child = Ui("Plus20Rise", plus20.gameObject).AddComponent<Plus20Script>();
		plus20Child.targetVal = 200;
		Text(plus20Child.gameObject, "Amount", "+20");
		Art(Ui("Coin", plus20Child.gameObject));
		// The rising +20 starts inactive.
		plus20Child.gameObject.SetActive(false);

		// ---- the shop ----
		var shop = Ui("Shop", canvas, new Vector3(0, -2000, 0)).AddComponent<CubeBuyAndSelectScript>();
		// The shop starts at its away position, y -2000, which its script also holds.
		shop.showPos = Vector3.zero;
		shop.awayPos = new Vector3(0, -2000, 0);
		shop.pageName = new[] { "CUBES", "THEMES" };
		var nav = Ui("PageNav", shop.gameObject).AddComponent<GiftsPageNavScript>();
		nav.pageHerePos = Vector3.zero;
		nav.pageAwayPos = new Vector3(0, -2000, 0);
		nav.whiteCol = Color.white;
		nav.grayCol = new Color(0.5f, 0.5f, 0.5f);
		nav.rightButton = Ui("Right", nav.gameObject).AddComponent<Button>();
		nav.rightButton.gameObject.AddComponent<Image>();
		nav.leftButton = Ui("Left", nav.gameObject).AddComponent<Button>();
		// Only the left arrow starts grey.
		nav.leftButton.gameObject.AddComponent<Image>().color = nav.grayCol;
		nav.pageText = Text(nav.gameObject, "PageName", "CUBES");
		var pages = Ui("Pages", shop.gameObject);
		var cubesPage = Ui("CubesPage", pages);
		// The themes page starts at the pages' away position, y -2000, while the cubes page starts
		// in place.
		var themesPage = Ui("ThemesPage", pages, new Vector3(0, -2000, 0));
		shop.page = new[] { cubesPage.transform, themesPage.transform };
		var cubesRow = Ui("CubesSlider", cubesPage);
		// Four items at x 0 to 360. The walls 50 and 410 are the first and last item x plus 50.
		Carousel(cubesRow, 4, 4, null);
		var cubesSlider = cubesRow.AddComponent<CubeBuyAndSelectMenuSlideScript>();
		cubesSlider.itemsCountIndex = 4;
		cubesSlider.leftWall = 50;
		cubesSlider.rightWall = 410;
		var themesSlider = Ui("ThemesSlider", themesPage);
		// Five items at x 0 to 480, with prices. The right wall 530 is 480 plus 50.
		Carousel(themesSlider, 5, 5, new[] { "0", "100", "200", "300", "0" });
		var slider = themesSlider.AddComponent<ThemesMenuSlideScript>();
		slider.itemsCountIndex = 5;
		slider.leftWall = 50;
		slider.rightWall = 530;
		// On the next line the Animator is stored in the field and, in the same expression, given
		// its event: OnStateExit on a new SnapEffectAnimationScript, 0.5 s into AnimateSnapEffect.
		var snap = Ui("SnapEffect", themesSlider).AddComponent<SnapToSelectedEffect>();
		(snap.snapToSelectAnim = snap.gameObject.AddComponent<Animator>()).OnBool("AnimateSnapEffect", true, 0.5f, new SnapEffectAnimationScript(), "OnStateExit");
		var explain = Ui("Explain", cubesPage).AddComponent<ExplainText>();
		Text(explain.gameObject, "Text", "");
		var explainThemes = Ui("ExplainThemes", themesPage).AddComponent<ExplainTextThemes>();
		Text(explainThemes.gameObject, "Text", "");
		var shopButtons = Ui("Purchases", shop.gameObject).AddComponent<PurchasableScript>();
		// Shop prices as shown text: heart 20, grapevine 100, paccube 200.
		shopButtons.heartCoinsCount = Text(shopButtons.gameObject, "HeartPrice", "20");
		shopButtons.grapevineCoinsCount = Text(shopButtons.gameObject, "GrapevinePrice", "100");
		shopButtons.paccubeCoinsCount = Text(shopButtons.gameObject, "PaccubePrice", "200");
		var buyEffect = Ui("BuyEffect", shop.gameObject).AddComponent<ItemBuyEffectParentScript>();
		for (int i = 0; i < 3; i++)
		{
			// Three spread effects, each starting inactive.
			var spread = Art(Ui("Spread" + i, buyEffect.gameObject)).AddComponent<ItemBuyEffectScript>();
			spread.spreadSpeed = 1;
			spread.gameObject.SetActive(false);
		}
		var giftsPanel = Ui("GiftsPanel", shop.gameObject);
		giftsPanel.AddComponent<Animator>();
		gc.giftsPanel = giftsPanel;

		// ---- last: the splash, whose Start turns the main camera off ----
		Art(New("Splash", root)).AddComponent<SceneFadeIn>();

		gc.platesProc = pp.gameObject;
		gc.enemyProc = ep.gameObject;
		// Runs before activation, so no script wakes with one of those fields still empty.
		Blanks(root);
		// Turning the root on wakes every script outside Prefabs in one step.
		root.SetActive(true);
		return root;
	}

	static GameObject New(string name, GameObject parent, string tag = null, Vector3? at = null, Vector3? scale = null, Type transform = null)
	{
		// The transform type is fixed when the object is made: Transform by default, RectTransform
		// for UI (see Ui).
		var o = new GameObject(name, transform ?? typeof(Transform));
		// False keeps local values, so the position and scale below are relative to the parent. A
		// tile at (2, 0, -6) sits 2 along x and -6 along z from Tiles.
		o.transform.SetParent(parent.transform, false);
		// A null tag leaves the object's default tag.
		if (tag != null) o.tag = tag;
		o.transform.localPosition = at ?? Vector3.zero;
		o.transform.localScale = scale ?? Vector3.one;
		return o;
	}

	static GameObject Ui(string name, GameObject parent, Vector3? at = null) => New(name, parent, null, at, null, typeof(RectTransform));

	static Text Text(GameObject parent, string name, string value)
	{
		var text = Ui(name, parent).AddComponent<Text>();
		text.text = value;
		return text;
	}

	/// <summary>Blank art: a renderer with a material of its own.</summary>
	static GameObject Art(GameObject o)
	{
		// Each renderer gets its own material, named after its object, so no two renderers share
		// one.
		o.AddComponent<MeshRenderer>().sharedMaterial = new Material(o.name);
		return o;
	}

	static GameObject Trigger(GameObject o)
	{
		// Every collider made here is a trigger.
		o.AddComponent<Collider>().isTrigger = true;
		return o;
	}

	/// <summary>A pooler of copies of the prefab; it makes its pool in Start and grows on demand.</summary>
	static T Pooler<T>(GameObject parent, string name, GameObject prefab, int amount) where T : Component
	{
		var pooler = New(name, parent).AddComponent<T>();
		// Fields are set by name through reflection, so every T passed must have public fields
		// pooledObject and pooledAmount. willGrow is set only when T declares it.
		typeof(T).GetField("pooledObject").SetValue(pooler, prefab);
		typeof(T).GetField("pooledAmount").SetValue(pooler, amount);
		typeof(T).GetField("willGrow")?.SetValue(pooler, true);
		return pooler;
	}

	/// <summary>A side panel that slides in from the right edge.</summary>
	static T Slider<T>(GameObject parent, string name) where T : Component
	{
		var panel = Ui(name, parent, new Vector3(800, 0, 0)).AddComponent<T>();
		// The values are boxed floats, so T's fields must be float for SetValue to accept them.
		typeof(T).GetField("targetXVal").SetValue(panel, 300f);
		typeof(T).GetField("returnTargetXval").SetValue(panel, 800f);
		return panel;
	}

	/// <summary>A popup waiting off screen at x 2000, its child 2 the message.</summary>
	static T Popup2000<T>(GameObject parent, string name, string message) where T : Component
	{
		// Children are added in the order Quad, Close, Message, which makes the message child 2.
		var popup = Ui(name, parent, new Vector3(2000, 0, 0));
		Art(Ui("Quad", popup));
		Ui("Close", popup);
		Text(popup, "Message", message);
		return popup.AddComponent<T>();
	}

	/// <summary>A carousel row: items 120 apart that grow and spin when selected, then their buy buttons
	/// (each with a price Text and a coin when prices are given).</summary>
	static void Carousel(GameObject row, int items, int buttons, string[] prices)
	{
		for (int i = 0; i < items; i++)
		{
			// Items sit 120 apart along x at scale 50. For example, item 3 is at x 360 with
			// scaleFactor 1.3 and cubeID "item3".
			var item = Art(Ui("Item" + i, row, new Vector3(i * 120, 0, 0)));
			item.transform.localScale = new Vector3(50, 50, 50);
			var rotation = item.AddComponent<SelectableCubeRotation>();
			rotation.scaleFactor = 1.3f;
			rotation.cubeID = "item" + i;
		}
		for (int i = 0; i < buttons; i++)
		{
			// Each buy button sits under its item at y -100, with a zero size.
			var button = Ui("Buy" + i, row, new Vector3(i * 120, -100, 0));
			button.AddComponent<Button>();
			((RectTransform)button.transform).sizeDelta = Vector2.zero;
			// Without prices a button stays bare. With prices, prices[i] is read for each button,
			// so the array needs at least as many entries as there are buttons.
			if (prices == null) continue;
			Text(button, "Price", prices[i]);
			Art(Ui("Coin", button));
		}
	}

	/// <summary>Every AudioClip and Material field left empty gets a blank one.</summary>
	static void Blanks(GameObject root)
	{
		// Walks every script, inactive ones and Prefabs templates included. Only public fields
		// typed exactly AudioClip or Material and still null get a blank; arrays and lists of them
		// are left alone, and fields already set are kept. A blank material is named after its
		// field.
		foreach (var c in root.GetComponentsInChildren<MonoBehaviour>(true))
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(c) == null && (f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Material)))
					f.SetValue(c, f.FieldType == typeof(AudioClip) ? new AudioClip() : new Material(f.Name));
	}
}
