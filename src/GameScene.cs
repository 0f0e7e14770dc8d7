/*
 * Builds the game's whole scene in code and sets it going. Load builds every root inactive through
 * Root and fills in the fields that the game scripts read. Pieces are passed to one another as
 * they are built, so shared pieces come first: the effects before players and spawners, the gift
 * spawner before the HUD. Load then activates GameManager, AdsManager and the roots marked as
 * shown. Each clickable object goes into Buttons, named after its handler, and Click calls that
 * handler by reflection on the first script that has it, from the button up to its root.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The game's start: builds in code the scene that a scene file held in Unity, and sets it going.
/// Objects are built inactive and wired, then activated GameManager and AdsManager first, as a
/// scene load does. Clips are placeholders: a name, a frame count and a rate.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// The egg prefabs are put on this layer, and each player's mask is built from it as 1 &lt;&lt;
	/// 8 = 256, so the two stay in step.
	/// </summary>
	public const int EggLayer = 8;

	/// <summary>Each button is named after the handler that a click on it calls.</summary>
	public static readonly List<GameObject> Buttons = new List<GameObject>();

	static readonly List<GameObject> roots = new List<GameObject>();
	/// <summary>
	/// The roots that Load activates at its end, in the order they were built; the other roots stay
	/// off until something calls SetActive(true) on them.
	/// </summary>
	static readonly List<GameObject> shownAtStart = new List<GameObject>();

	/// <summary>
	/// These are effect roots shared by the rocket, the rain, the enemies and the bosses; Load sets
	/// them before Player and EnemySpawner read them.
	/// </summary>
	static Transform explosion, blood;

	#region Helpers

	/// <summary>
	/// A root starts inactive, so Load can add components and set fields on it before anything goes
	/// live.
	/// </summary>
	static GameObject Root(string name, bool shown, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.position = new Vector3(x, y, 0);
		roots.Add(go);
		if (shown) shownAtStart.Add(go);
		return go;
	}

	/// <summary>
	/// The child is active by default but stays out of play while its root is inactive; active
	/// false keeps it off even after the root goes live, as with the player's crown, defender, nest
	/// and rain.
	/// </summary>
	static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The button's name is the handler's name, which is how Click finds the method; screens reuse
	/// names such as OnHomeButtonClick, which is why Click accepts SCREEN/NAME.
	/// </summary>
	static GameObject Button(GameObject parent, string handler, float x = 0, float y = 0)
	{
		GameObject go = Child(parent, handler, x, y);
		Buttons.Add(go);
		return go;
	}

	/// <summary>
	/// Pairs a text mesh with the script T on one child; the runner's show prints every text mesh
	/// whose shownText is set.
	/// </summary>
	static GameObject Text<T>(GameObject parent, string name, float x = 0, float y = 0) where T : Component
	{
		GameObject go = Child(parent, name, x, y);
		go.AddComponent<tk2dTextMesh>();
		go.AddComponent<T>();
		return go;
	}

	static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
	{
		// A collider already on the object is reused rather than a second one added, so a second
		// Box call only resizes it and changes its trigger flag.
		BoxCollider2D box = go.GetComponent<BoxCollider2D>() ?? go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Eight frames at 8 a second: each loop cycle lasts one second.
	/// </summary>
	static tk2dSpriteAnimationClip Loop(string name) { return new tk2dSpriteAnimationClip(name, 8, 8f, tk2dSpriteAnimationClip.WrapMode.Loop); }

	static tk2dSpriteAnimationClip Once(string name, float seconds)
	{
		// Frames are seconds times 10, played at 10 a second: Once(name, 0.3f) gives 3 frames
		// lasting 0.3 s, and the cast truncates, so 0.25 s would give 2.
		return new tk2dSpriteAnimationClip(name, (int)(seconds * 10), 10f, tk2dSpriteAnimationClip.WrapMode.Once);
	}

	static tk2dSpriteAnimator Animator(GameObject go, params tk2dSpriteAnimationClip[] clips)
	{
		tk2dSpriteAnimator anim = go.AddComponent<tk2dSpriteAnimator>();
		anim.clips = clips;
		return anim;
	}

	/// <summary>A prefab is kept inactive, out of play; Instantiate and the pool make the live copies.</summary>
	static GameObject Prefab(string name, string tag, float width, float height)
	{
		// A prefab is added as a root that is not shown at start, so Load never activates it.
		GameObject go = Root(name, false);
		go.tag = tag;
		go.AddComponent<Rigidbody2D>();
		Box(go, width, height, true);
		return go;
	}

	static BulletMoveScript Mover(GameObject go, float direction)
	{
		BulletMoveScript move = go.AddComponent<BulletMoveScript>();
		// Only x is set: 1 flies right, as for the player's bullet and the rocket, and -1 flies
		// left, as for the enemy bullets.
		move.direction = new Vector2(direction, 0);
		return move;
	}

	static Transform[] Points(GameObject parent, float x, params float[] ys)
	{
		// Children are named Position1, Position2 and so on, all at one x; Points(spawner, 9.5f,
		// 3, 1, -1, -3) gives four points at x 9.5, from y 3 down to y -3.
		return ys.Select((y, i) => Child(parent, "Position" + (i + 1), x, y).transform).ToArray();
	}

	#endregion

	/// <summary>Builds every object, sets every field that the scripts read, and activates them.</summary>
	public static void Load()
	{
		// Emptying the lists first lets Load run again after Host.FreshStart without keeping
		// buttons from the earlier build.
		Buttons.Clear();
		roots.Clear();
		shownAtStart.Clear();

		GameObject camera = Root("Main Camera", true, 0, 0);
		// The camera moves back to z = -10, over the z of 0 that Root gave it.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		GameObject managerObj = Root("GameManager", true);
		GameManager gm = managerObj.AddComponent<GameManager>();
		GameObject adsObj = Root("AdsManager", true);
		adsObj.AddComponent<AdsManager>();
		GameObject pool = Root("SpawnManager", true);
		// poolName is set while the root is still inactive, because SpawnPool registers itself
		// under that name on Awake.
		pool.AddComponent<PathologicalGames.SpawnPool>().poolName = "SpawnManager";

		// Effects and bullets.
		explosion = Root("Explosion", false).transform;
		blood = Root("BloodExplosion", false).transform;

		GameObject playerBullet = Prefab("PlayerBullet", "PlayerBullet", 0.4f, 0.2f);
		Mover(playerBullet, 1);
		playerBullet.AddComponent<EnemyDestroyerbyBullet>();
		playerBullet.AddComponent<BulletController>();

		// Both enemy-bullet prefabs are tagged EnemyBullet and move left; only the dragon boss is
		// given DragonBullet.
		GameObject enemyBullet = EnemyBullet("EnemyBullet");
		GameObject dragonBullet = EnemyBullet("DragonBullet");

		GameObject rocket = Prefab("Rocket", "Rocket", 0.8f, 0.4f);
		Mover(rocket, 1);
		// The rocket and the rain are given the same two effect roots as the enemies.
		EnemyDestroyByRocket rocketHit = rocket.AddComponent<EnemyDestroyByRocket>();
		rocketHit.BloodExplosion = blood;
		rocketHit.explosion = explosion;
		rocket.AddComponent<RocketController>();

		// Screens.
		gm.MainMenu = MainMenu();
		gm.SoundScreen = SoundScreen();
		gm.ShopScreen = ShopScreen();
		gm.CharacterSelection = CharacterSelection();
		gm.Level = LevelScreen();
		gm.Level1Stages = StagesScreen<Level1StagesController>(1);
		gm.Level2Stages = StagesScreen<Level2StagesController>(2);
		gm.Level3Stages = StagesScreen<Level3StagesController>(3);
		gm.Level1StoryController = Story<Level1StoryController>(1);
		gm.Level2StoryController = Story<Level2StoryController>(2);
		gm.Level3StoryController = Story<Level3StoryController>(3);
		// The level 3 story alone also carries a StoryController.
		gm.Level3StoryController.AddComponent<StoryController>();

		gm.StageNameScreen = Root("StageNameScreen", false);
		gm.StageNameScreen.AddComponent<StagesNameScreen>();
		Text<StageNameTextScript>(gm.StageNameScreen, "StageName", 0, 2);
		Text<Goal>(gm.StageNameScreen, "Goal", 0, 0);
		Button(gm.StageNameScreen, "OnOKButtonClick", 0, -2);
		Button(gm.StageNameScreen, "OnHomeButtonClick", -7, 4);

		gm.BossStageNameScreen = Root("BossStageNameScreen", false);
		gm.BossStageNameScreen.AddComponent<BossStageNameScreen>();
		Button(gm.BossStageNameScreen, "OnOKButtonClick", 0, -2);
		Button(gm.BossStageNameScreen, "OnHomeButtonClick", -7, 4);

		// The gift spawner is built before the HUD, whose gift button spawns through it.
		gm.giftspawner = GiftSpawner();
		gm.HUDScreen = Hud(gm);

		gm.PauseScreen = Root("PauseScreen", false);
		gm.PauseScreen.AddComponent<PauseScreenController>();
		Button(gm.PauseScreen, "OnResumeButtonClick", 0, 0);
		Button(gm.PauseScreen, "OnHomeButtonClick", 0, -2);

		// The second button's name has to match a public method on T exactly, since Click looks
		// the handler up by that name.
		gm.GameOver = ScoreScreen<GameOverController>("GameOver", "OnResetartButtonClick");
		gm.WinScreen = ScoreScreen<WinScreen>("WinScreen", "OnStagesButtonClick");
		// The joystick root has no components and stays off at start.
		gm.JOYSTICKGameObj = Root("JOYSTICK", false, -6, -3);

		gm.Level1BG = Background("Level1BG");
		gm.Level2BG = Background("Level2BG");
		gm.Level3BG = Background("Level3BG");

		// Players 1 to 5 share one bullet prefab and one rocket prefab; players[i] is player i +
		// 1.
		GameObject[] players = Enumerable.Range(1, 5).Select(i => Player(i, playerBullet.transform, rocket.transform)).ToArray();
		gm.Player1 = players[0];
		gm.Player2 = players[1];
		gm.Player3 = players[2];
		gm.Player4 = players[3];
		gm.Player5 = players[4];

		// The dog and cat spawners pass null for the boss bullet, so only the dragon boss gets a
		// DragonBulletGenerator.
		gm.Dogenemyspawner = EnemySpawner("Dogenemyspawner", "Dog", "DogBossSound", enemyBullet.transform, null);
		gm.Dragonenemyspawner = EnemySpawner("DragonEnemy", "Dragon", "DragonBossSound", enemyBullet.transform, dragonBullet.transform);
		gm.Catenemyspawner = EnemySpawner("Catenemyspawner", "Cat", "CatBossSound", enemyBullet.transform, null);

		gm.eggsController = Eggs();
		Edges();

		// Activation, as a scene load does it: GameManager and AdsManager first.
		managerObj.SetActive(true);
		adsObj.SetActive(true);
		// The roots marked as shown, from the camera to RightEdge; GameManager and AdsManager are
		// also in this list and are already active by then.
		foreach (GameObject go in shownAtStart) go.SetActive(true);
	}

	static GameObject EnemyBullet(string name)
	{
		GameObject bullet = Prefab(name, "EnemyBullet", 0.3f, 0.2f);
		Mover(bullet, -1);
		bullet.AddComponent<PlayerDestroyerByBullet>();
		return bullet;
	}

	static GameObject MainMenu()
	{
		GameObject menu = Root("MainMenu", true);
		MainMenuController mmc = menu.AddComponent<MainMenuController>();
		mmc.Title = Child(menu, "Title", 0, 5);
		mmc.Birds = Child(menu, "Birds", -4.5f, -0.3f);
		mmc.enemies = Child(menu, "Enemies", 4.5f, -0.2f);
		mmc.PlayBtn = Button(menu, "OnPlayButtonClick", 0.8f, -3);
		mmc.ShopBtn = Button(menu, "OnShopButtonClick", 5, -3);
		mmc.ScaleTo = new Vector3(1.1f, 1.1f, 1);
		Button(menu, "OnSoundScreenButtonClick", -5, -3);
		Text<HighScore>(menu, "HighScore", 0, 3.5f);
		mmc.pinkbird = Child(menu, "PinkBird", -8, 2);
		// The path points are children of the menu, so they go on and off with it.
		mmc.pinkbird.AddComponent<path>().path1 = new[]
		{
			Child(menu, "PathPoint1", -3, 3).transform,
			Child(menu, "PathPoint2", 2, 1.5f).transform,
			Child(menu, "PathPoint3", 7, 3).transform
		};
		return menu;
	}

	static GameObject SoundScreen()
	{
		GameObject screen = Root("SoundScreen", false);
		SoundScreenController ssc = screen.AddComponent<SoundScreenController>();
		ssc.soundBtnOn = Button(screen, "OnSoundButtonOnClick", 2, 1);
		// Each on/off pair shares one spot, and the controller gets both objects; their handler
		// names differ, so Click can tell them apart.
		ssc.soundBtnOff = Button(screen, "OnSoundButtonOffClick", 2, 1);
		ssc.musicBtnOn = Button(screen, "OnMusicButtonOnClick", 2, -1);
		ssc.musicBtnOff = Button(screen, "OnMusicButtonffClick", 2, -1);
		ssc.SoundBG = Child(screen, "SoundBG", -3.84f, 0);
		ssc.SoundBirds = Child(screen, "SoundBirds", -0.7f, -3);
		ssc.HomeButton = Button(screen, "OnHomeButtonClick", -7, 4);
		return screen;
	}

	static GameObject ShopScreen()
	{
		GameObject screen = Root("ShopScreen", false);
		screen.AddComponent<ShopScreenController>();
		Button(screen, "OnBuyButton1Click", -4, -2);
		Button(screen, "OnBuyButton2Click", 0, -2);
		Button(screen, "OnBuyButton3Click", 4, -2);
		Button(screen, "OnHomeButtonClick", -7, 4);
		Text<EggQuantity>(screen, "EggQuantity", 6, 4);
		Text<GiftQuantity>(screen, "GiftQuantity", -4, 0);
		Text<RainQuantity>(screen, "RainQuantity", 0, 0);
		Text<RocketQuantity>(screen, "RocketQuantity", 4, 0);
		return screen;
	}

	static GameObject CharacterSelection()
	{
		GameObject screen = Root("CharacterSelection", false);
		CharacterSelectionController csc = screen.AddComponent<CharacterSelectionController>();
		csc.character1 = Child(screen, "Character1");
		csc.character2 = Child(screen, "Character2");
		csc.character3 = Child(screen, "Character3");
		csc.character4 = Child(screen, "Character4");
		csc.character5 = Child(screen, "Character5");
		Button(screen, "OnLeftClick", -5, 0);
		Button(screen, "OnRightClick", 5, 0);
		Button(screen, "OnCharacterSelectionClick", 0, -3);
		Button(screen, "OnHomeButtonClick", -7, 4);
		return screen;
	}

	static GameObject LevelScreen()
	{
		GameObject screen = Root("Level", false);
		Levelcontroller lc = screen.AddComponent<Levelcontroller>();
		lc.LevelTitle = Child(screen, "LevelTitle", 0, 6);
		lc.ButtonsBg = Child(screen, "ButtonsBg", 0.04f, 0);
		lc.Level1On = Button(screen, "OnLevel1Click", 0.72f, 2);
		lc.Level2On = Button(screen, "OnLevel2Click", 0.72f, 0);
		// Each locked button shares a spot with its open one: level 2 at y 0, level 3 at y -2.
		lc.Level2Off = Button(screen, "OnLevel2LockClick", 0.72f, 0);
		lc.Level3On = Button(screen, "OnLevel3Click", 0.72f, -2);
		lc.Level3Off = Button(screen, "OnLevel3LockClick", 0.72f, -2);
		lc.ScaleTo = new Vector3(1.1f, 1.1f, 1);
		Button(screen, "OnBackButtonClick", -7, -4);
		Button(screen, "OnHomeButtonClick", -7, 4);
		return screen;
	}

	static GameObject StagesScreen<T>(int level) where T : Component
	{
		GameObject screen = Root("Level" + level + "Stages", false);
		screen.AddComponent<T>();
		for (int stage = 1; stage <= 10; stage++)
		{
			// The buttons sit in two rows of five, 3 units apart: x = -6 + 3 * ((stage - 1) % 5),
			// so stage 1 sits at (-6, 1), stage 5 at (6, 1), and stage 8 at (0, -2).
			GameObject button = Button(screen, "OnStage" + stage + "SelectionClick", -6 + 3 * ((stage - 1) % 5), stage <= 5 ? 1 : -2);
			// Stage 1 gets no sprite and no StageButtonController; stages 2 to 10 carry a stage
			// name such as Level2Stage4, and show prints their sprite name in brackets.
			if (stage == 1) continue;
			button.AddComponent<tk2dSlicedSprite>();
			button.AddComponent<StageButtonController>().stagename = "Level" + level + "Stage" + stage;
		}
		return screen;
	}

	static GameObject Story<T>(int level) where T : Component
	{
		GameObject story = Root("Level" + level + "StoryController", false);
		// The story clip runs 4 s: 40 frames at 10 a second.
		Animator(story, Once("Level" + level + "Story", 4));
		story.AddComponent<T>();
		story.AddComponent<StoryAnimation>();
		Button(story, "OnSkipButtonClick", 7, -4);
		return story;
	}

	static GameObject Hud(GameManager gm)
	{
		GameObject hud = Root("HUDScreen", false);
		// This reads gm.giftspawner, so the gift spawner has to be built before the HUD.
		hud.AddComponent<HudController>().gift = gm.giftspawner;
		Button(hud, "OnPauseClick", 8, 4.5f);
		Button(hud, "OnRocketButtonClick", 8, -2);
		Button(hud, "OnRainButtonClick", 8, -3);
		Button(hud, "OnGiftButtonClick", 8, -4);
		Text<ScoreDisplayforHUD>(hud, "Score", -6, 4.5f);
		Text<HUDLife>(hud, "Life", -3, 4.5f);
		Text<GiftQuantity>(hud, "GiftQuantity", 7, -4);
		Text<EggQuantity>(hud, "EggQuantity", 0, 4.5f);
		Text<RocketQuantity>(hud, "RocketQuantity", 7, -2);
		Text<RainQuantity>(hud, "RainQuantity", 7, -3);
		gm.HUDObjButton = Child(hud, "HUDObjButton", 4, 4.5f);
		Text<HUDGOAL>(gm.HUDObjButton, "Goal");
		// The goal and the boss life share one spot at (4, 4.5).
		gm.HUDBossLifeButton = Child(hud, "HUDBossLifeButton", 4, 4.5f);
		Text<BossLife>(gm.HUDBossLifeButton, "BossLife");
		return hud;
	}

	static GameObject ScoreScreen<T>(string name, string otherButton) where T : Component
	{
		GameObject screen = Root(name, false);
		screen.AddComponent<T>();
		Button(screen, "OnHomeButtonClick", -2, -2);
		Button(screen, otherButton, 2, -2);
		Text<Score>(screen, "Score", 0, 1);
		Text<HighScore>(screen, "HighScore", 0, 0);
		return screen;
	}

	/// <summary>Two ground tiles scroll left and wrap; the sky's texture scrolls.</summary>
	static GameObject Background(string name)
	{
		GameObject bg = Root(name, false);
		// The root's own Renderer is what uvscrolling works on, apart from the two tiles.
		bg.AddComponent<Renderer>();
		bg.AddComponent<uvscrolling>();
		for (int i = 0; i < 2; i++)
		{
			// Tile 1 starts at x 0 and tile 2 at x 17.8, side by side at y -4, covering 35.6
			// units; each moves at speed 2 with the reset and initial distances set to -17.8 and
			// 17.8.
			ObjectScrolling scroll = Child(bg, name + "Tile" + (i + 1), 17.8f * i, -4).AddComponent<ObjectScrolling>();
			scroll.speed = 2;
			scroll.resetDistance = -17.8f;
			scroll.initialDistance = 17.8f;
		}
		return bg;
	}

	static GameObject Player(int number, Transform bullet, Transform rocket)
	{
		string bird = "Bird" + number;
		// Each player starts inactive at (-6, 0); unlike a Prefab, its box is not a trigger.
		GameObject player = Root("Player" + number, false, -6, 0);
		player.tag = "Player";
		player.AddComponent<Rigidbody2D>();
		Box(player, 1, 0.8f, false);
		// The clips are named after the bird: for player 2, Bird2Fly, Bird2Die and so on.
		// RobotFlying is the same for every bird and has no field on the controller.
		Animator(player, Loop(bird + "Fly"), Once(bird + "Die", 1), Once(bird + "FlyOpenMouth", 0.3f),
			Once(bird + "FirstHit", 0.3f), Once(bird + "SecondHit", 0.3f), Loop(bird + "Heli"), Loop("RobotFlying"));

		PlayerController pc = player.AddComponent<PlayerController>();
		pc.FLY_ANIM = bird + "Fly";
		pc.DIE_ANIM = bird + "Die";
		pc.FLYOPENMOUTH_ANIM = bird + "FlyOpenMouth";
		pc.FIRSTHIT_ANIM = bird + "FirstHit";
		pc.SECONDHIT_ANIM = bird + "SecondHit";
		pc.HELI_ANIM = bird + "Heli";
		pc.rocketprefab = rocket;
		pc.speed = new Vector2(6, 4);
		// The mask holds only the egg layer: 1 << 8 = 256.
		pc.mask.value = 1 << EggLayer;
		pc.Crown = Child(player, "Crown", 0, 0.6f, false);

		pc.DefenderBird = Child(player, "DefendarBird", 0, 1.3f, false);
		// The defender shoots the player's bullet prefab from its own gun, 0.4 to its right.
		BulletGenerator wings = pc.DefenderBird.AddComponent<BulletGenerator>();
		wings.shotprefab = bullet;
		wings.gun = Child(pc.DefenderBird, "Gun", 0.4f, 0).transform;
		pc.DefenderBird.AddComponent<WingsController>();

		pc.Nest = Child(player, "Nest", 0, -0.5f, false);
		pc.Nest.AddComponent<Magnet>();
		pc.Nest.AddComponent<NestController>();

		pc.Rain = Child(player, "Rain", 0, 0, false);
		// The rain is a 4 by 4 trigger, centred on the player, that starts off.
		Box(pc.Rain, 4, 4, true);
		EnemyDestroyByRain rain = pc.Rain.AddComponent<EnemyDestroyByRain>();
		rain.BloodExplosion = blood;
		rain.explosion = explosion;

		BulletGenerator gun = player.AddComponent<BulletGenerator>();
		gun.shotprefab = bullet;
		gun.gun = Child(player, "Gun", 0.6f, 0).transform;
		return player;
	}

	static GameObject EnemySpawner(string name, string kind, string bossSound, Transform bullet, Transform dragonBullet)
	{
		GameObject spawner = Root(name, true);
		EnemyGenerator eg = spawner.AddComponent<EnemyGenerator>();
		eg.SoundName = bossSound;
		// Four spawn points at x 9.5, at y 3, 1, -1 and -3.
		eg.positions = Points(spawner, 9.5f, 3, 1, -1, -3);
		// There are eight slots: 0 to 6 take the normal enemies and 7 takes the boss.
		eg.enemyprefab = new Transform[8];
		for (int i = 0; i < 7; i++)
		{
			GameObject enemy = Prefab(kind + "Enemy" + (i + 1), "Enemy", 1, 1);
			EnemyController ec = enemy.AddComponent<EnemyController>();
			ec.direction = new Vector2(-1, 0);
			// Life and points go up every three enemies through integer division: i 0 to 2 give
			// life 1 and 5 points, i 3 to 5 give 2 and 10, and i 6 gives 3 and 15.
			ec.Life = 1 + i / 3;
			ec.points = 5 + 5 * (i / 3);
			ec.explosion = explosion;
			ec.BloodExplosion = blood;
			enemy.AddComponent<PlayerDestroyByEnemy>();
			enemy.AddComponent<EnemyBulletGenerator>().enemybullet = bullet;
			eg.enemyprefab[i] = enemy.transform;
		}

		// The boss is a plain root rather than a Prefab: it has no Rigidbody2D and is tagged
		// BossEnemy.
		GameObject boss = Root(kind + "Boss", false);
		boss.tag = "BossEnemy";
		Box(boss, 2, 2, true);
		Animator(boss, Loop(kind + "BossFly"), Once(kind + "BossDie", 1));
		BossController bc = boss.AddComponent<BossController>();
		bc.points = 100;
		bc.explosion = explosion;
		bc.BloodExplosion = blood;
		bc.DIE_ANIM = kind + "BossDie";
		boss.AddComponent<PlayerDestroyByEnemy>();
		if (dragonBullet != null)
		{
			DragonBulletGenerator dbg = boss.AddComponent<DragonBulletGenerator>();
			dbg.Dragonbullet = dragonBullet;
			dbg.DragonBulletPositions = Child(boss, "Muzzle", -1, 0).transform;
		}
		eg.enemyprefab[7] = boss.transform;
		return spawner;
	}

	static GameObject GiftSpawner()
	{
		GameObject spawner = Root("giftspawner", true);
		GiftGenerator gg = spawner.AddComponent<GiftGenerator>();
		// Three spawn points at x 9.5, at y 3, 0 and -3.
		gg.positions = Points(spawner, 9.5f, 3, 0, -3);
		List<Transform> gifts = new List<Transform>
		{
			Gift<Life>("Heart"), Gift<Crown>("Crown"), Gift<Rain>("Rain"), Gift<Defender>("Defendar"),
			Gift<Robot>("Robot"), Gift<Nest>("Nest"), Gift<Jet>("Jet"), Gift<Rocket>("Rocket")
		};
		// GiftHeart goes last, at index 8. It has no Gift suffix added and only one clip, with no
		// closed loop.
		gifts.Add(Gift<GiftcollidesWithPlayer>("GiftHeart", Once("GiftHeart", 1)));
		gg.giftprefab = gifts.ToArray();
		return spawner;
	}

	static Transform Gift<T>(string kind) where T : Component
	{
		// The kind Heart becomes the prefab HeartGift, with a HeartGiftClose loop and a one-second
		// HeartGift1 clip.
		return Gift<T>(kind + "Gift", Loop(kind + "GiftClose"), Once(kind + "Gift1", 1));
	}

	static Transform Gift<T>(string name, params tk2dSpriteAnimationClip[] clips) where T : Component
	{
		GameObject gift = Prefab(name, "Gift", 1, 1);
		Animator(gift, clips);
		GiftController move = gift.AddComponent<GiftController>();
		// Each gift drifts left, with a speed of 2 on x.
		move.speed = new Vector2(2, 0);
		move.direction = new Vector2(-1, 0);
		gift.AddComponent<T>();
		return gift.transform;
	}

	static EggsController Eggs()
	{
		GameObject eggs = Root("Eggs", true);
		PatternGenerator pg = eggs.AddComponent<PatternGenerator>();
		pg.coinPrefab = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject coin = Root("Egg" + (i + 1), false);
			coin.tag = "Egg";
			// The egg layer is what each player's mask selects.
			coin.layer = EggLayer;
			coin.AddComponent<Egg>();
			coin.AddComponent<tk2dSprite>();
			coin.AddComponent<Renderer>();
			// Each egg is a 0.25 by 0.25 trigger; the runner counts eggs only while their Renderer
			// is enabled.
			Box(coin, 0.25f, 0.25f, true);
			pg.coinPrefab[i] = coin;
		}
		pg.patternGameObject = Root("CoinPattern", false);
		pg.patternGameObject.AddComponent<PatternMover>().speed = 3;
		EggsController ec = eggs.AddComponent<EggsController>();
		// Three spawn points at x 10, at y 3, 1 and -1, handed over as GameObjects rather than
		// Transforms.
		ec.SpawnPosition = Points(eggs, 10, 3, 1, -1).Select(t => t.gameObject).ToArray();
		return ec;
	}

	/// <summary>Trigger edges as tall as the view: left of it the destroyers, right of it the player bullets'.</summary>
	static void Edges()
	{
		// The edges are centred at x -11 and x 11, each 2 wide and 12 tall.
		GameObject left = Root("LeftEdge", true, -11, 0);
		Box(left, 2, 12, true);
		left.AddComponent<EnemyDestroyer>();
		left.AddComponent<GiftDestroyer>();
		left.AddComponent<EggDestroyer>();
		GameObject right = Root("RightEdge", true, 11, 0);
		Box(right, 2, 12, true);
		right.AddComponent<PlayerBulletDestroyer>();
	}

	/// <summary>
	/// Clicks the shown button of that name, SCREEN/NAME where two shown buttons share a name: the
	/// click goes to the button and then to its parents until a script there has the handler.
	/// </summary>
	public static bool Click(string spec)
	{
		// A spec with no slash matches on the name alone. With a slash, the button's root must
		// have the first part's name; the last part is the handler.
		string[] parts = spec.Split('/');
		string name = parts[parts.Length - 1];
		// b != null drops buttons whose objects were destroyed.
		GameObject[] shown = Buttons.Where(b => b != null && b.activeInHierarchy && b.name == name
			&& (parts.Length == 1 || b.transform.root.name == parts[0])).ToArray();
		// No match, or more than one, returns false: OnHomeButtonClick shown on two screens at
		// once needs SCREEN/NAME.
		if (shown.Length != 1) return false;
		for (Transform t = shown[0].transform; t != null; t = t.parent)
		{
			foreach (MonoBehaviour mb in t.GetComponents<MonoBehaviour>())
			{
				// Only a public method of that name with no parameters is found. The first script
				// in component order that has one wins, and the parents are searched only when
				// nothing on the button has it.
				System.Reflection.MethodInfo handler = mb.GetType().GetMethod(name, System.Type.EmptyTypes);
				if (handler != null)
				{
					handler.Invoke(mb, null);
					return true;
				}
			}
		}
		// No script from the button up to its root has the handler, so the click does nothing.
		return false;
	}
}
