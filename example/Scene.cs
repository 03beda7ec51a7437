/*
 * Creates every object the scripts expect and registers it by name in objects. Build first adds a
 * fixed set of objects, parses Layout into rows, then walks GameManager's public fields: each
 * AudioClip field gets a named clip, and each GameObject field gets an object from Make, built as
 * a UI element when its name has a Layout row and otherwise from the first matching entry in
 * Kinds. Only once all objects exist are the rows applied, since a row names its parent; then the
 * names in Hidden are deactivated, those in Prefabs are handed to Engine.Prefab, and Engine.Load
 * runs last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

// Builds the game's scene in code, as the engine would load it: one object per public GameObject
// field of GameManager, named as the field, with the components that the scripts read from it, and
// the tagged objects that the scripts look up. Sounds and sprites are blank placeholders.
public static class Scene
{
	/// <summary>
	/// Keyed by object name; Add overwrites an earlier object of the same name. Objects made by
	/// Child are not entered here unless also passed to Add.
	/// </summary>
	public static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

	// The UI: each element's anchoredPosition at launch and the element it sits in (- for none).
	// Positions follow the moves in GameManager: a menu item starts where its slide-in begins.
	const string Layout = @"
		play_button 0 -150 -
		options_button 125 -200 -
		leaderboard_button -125 -200 -
		gui_fader 0 0 -
		DisplayShow 0 -500 -
		DisplayDistance 0 0 DisplayShow
		DisplayCoinShow 150 400 -
		DisplayCoinImage 100 400 -
		DisplayBestDistance 0 -225 -
		newRecord 0 200 -
		MenuItem1 -400 120 -
		MenuItem2 400 120 -
		MenuItem3 -400 -30 -
		MenuItem4 400 -30 -
		facebook_button 0 0 MenuItem4
		twitter_button 0 0 MenuItem4
		youtube_button 0 0 MenuItem4
		button4_text 0 -20 MenuItem4
		OptionsMenuItem1 -400 140 -
		buttonShadow1 -60 0 OptionsMenuItem1
		buttonShadow2 0 0 OptionsMenuItem1
		buttonShadow3 60 0 OptionsMenuItem1
		OptionsMenuItem2 -465 50 -
		buttonCloud 0 0 OptionsMenuItem2
		OptionsMenuItem3 -335 50 -
		buttonSound 0 0 OptionsMenuItem3
		OptionsMenuItem4 -465 -40 -
		buttonCameraFollow 0 0 OptionsMenuItem4
		OptionsMenuItem5 -335 -40 -
		OptionsMenuBack 0 -450 -
		SpinnerPanel 0 620 -
		Wheel 0 60 SpinnerPanel
		GiftMain 0 0 Wheel
		Gift1_1000 0 80 Wheel
		Gift2_20 57 57 Wheel
		Gift3_200 80 0 Wheel
		Gift4_100 57 -57 Wheel
		Gift5_1000 0 -80 Wheel
		Gift6_20 -57 -57 Wheel
		Gift7_500 -80 0 Wheel
		Gift8_50 -57 57 Wheel
		SpinnerBack 0 -225 SpinnerPanel
		SpinnerSpin 60 -135 SpinnerPanel
		SpinnerSpinFree -60 -135 SpinnerPanel
		GiftFreeImage 0 0 SpinnerSpinFree
		GiftTimerImage 0 -30 SpinnerSpinFree
		TimerIven 0 -50 SpinnerSpinFree
		winCoin 0 60 -
		Gift_backgound 0 0 -
		Gift_part1 0.5 0 -
		Gift_part2 0.5 20 -
		WhiteFader 0 0 -
		ShopPanel 0 620 -
		CharacterNumberDisplay 0 150 ShopPanel
		CharacterName 0 120 ShopPanel
		ShopPlay 0 -150 ShopPanel
		BuyWithCoin -60 -150 ShopPanel
		BuyWithMoney 60 -150 ShopPanel
		TextPriceForChars 0 -20 BuyWithMoney
		BuyCoinsWithMoney 0 -150 ShopPanel
		TextPriceOfCoins 0 -20 BuyCoinsWithMoney
		MoneyButton -500 -225 ShopPanel
		WaiterShop 0 0 ShopPanel
		PanelRate 0 500 -
		PanelShare 450 92 -
		ScreenShotTextScore 0 40 PanelShare
		textShare 0 -40 PanelShare
		coinShare 80 -40 PanelShare
		GameName 0 300 -
		TutorialHand 0 -30 -";

	/// <summary>
	/// Names matched in full get a Text component; every other UI element gets an Image.
	/// </summary>
	static readonly Regex Texts = new Regex(@"^(DisplayCoinShow|DisplayDistance|DisplayBestDistance|CharacterNumberDisplay|CharacterName|GiftTimerImage|TimerIven|winCoin|TextPriceForChars|TextPriceOfCoins|button4_text|ScreenShotTextScore|textShare)$");
	/// <summary>
	/// Deactivated at the end of Build, UI or not; Gift_\w+ needs the underscore right after Gift,
	/// so Gift_part1 matches and Gift1_1000 does not, and Char\d+ takes every vehicle but not
	/// Char1Display.
	/// </summary>
	static readonly Regex Hidden = new Regex(@"^(gui_fader|newRecord|winCoin|winsmallCoin\d+|Gift_\w+|WhiteFader|WaiterShop|TutorialHand|GameName|TimerIven|BuyWith\w+|BuyCoinsWithMoney|CollisionEffect\d|UnlockEffect|Camera3dGUI|bulletTank|Char\d+)$");
	/// <summary>
	/// Handed to Engine.Prefab only after their Kinds components are added.
	/// </summary>
	static readonly Regex Prefabs = new Regex(@"^(TrainBarrier1|TrainWagonPass|TrainWagonCoal|Coin|Road|MainTrack|MasterTree|MasterCactu|CoinCollider|TrainTackPrefab)$");
	static readonly Regex OptionButtons = new Regex(@"^button(Shadow\d|Cloud|Sound|CameraFollow)$");

	/// <summary>
	/// One extra script per UI name, added in Make after the Text or Image.
	/// </summary>
	static readonly Dictionary<string, Type> Scripts = new Dictionary<string, Type> {
		{ "GiftTimerImage", typeof(GiftTimer) }, { "TimerIven", typeof(TimerIven) }, { "TutorialHand", typeof(Tutorial) },
		{ "WaiterShop", typeof(AnimeSpriteGUI) }, { "MenuItem2", typeof(VideoToCoinReal) },
	};

	// The rest of the scene, by kind.
	static readonly (Regex name, Action<GameObject> make)[] Kinds = {
		(new Regex(@"^Char\d+$"), Vehicle),
		(new Regex(@"^Char\d+Display$"), go => {
			go.AddComponent<Renderer>();
			go.AddComponent<RotateSelfTransform>();
			// Models stand 2 apart from x 126, the shop camera's x: Char1Display at 126,
			// Char3Display at 130.
			go.transform.position = new Vector3(126 + (Number(go.name) - 1) * 2, 0.5f, 6f);
		}),
		(new Regex(@"^(veg\d+|tree\d+|Plane\d|handPumpGUI|Coin|MasterTree|MasterCactu|TrainTackPrefab)$"), go => go.AddComponent<Renderer>()),
		(new Regex(@"^mainWagonIntro$"), go => {
			go.AddComponent<Renderer>();
			go.transform.position = new Vector3(30f, 1f, 40f);
		}),
		(new Regex(@"Effect|^coinEffectPickUp$"), go => go.AddComponent<ParticleSystem>()),
		(new Regex(@"^cloud\d$"), go => {
			go.AddComponent<Renderer>();
			go.AddComponent<CloudScript>();
			// Clouds line up 7 apart along z: cloud1 at 10, cloud4 at 31.
			go.transform.position = new Vector3(2f, 13.48f, 3f + 7f * Number(go.name));
		}),
		(new Regex(@"^TrainBarrier1$"), go => Obstacle(go, "obstacle", new Vector3(1f, 0.8f, 0.3f), false)),
		(new Regex(@"^TrainWagon(Pass|Coal)$"), go => Obstacle(go, "obstacle2", new Vector3(1f, 1.6f, 2f), true)),
		(new Regex(@"^MainTrack$"), go => {
			Obstacle(go, "obstacle2", new Vector3(1f, 1.6f, 4f), true);
			go.AddComponent<MoveMainTrain>();
		}),
		(new Regex(@"^CoinCollider$"), go => {
			// The coin and animal tags are the ones PlayerController.OnTriggerEnter compares
			// against.
			go.tag = "coin";
			go.AddComponent<Rigidbody>();
			Box(go, new Vector3(1f, 2f, 1f));
			go.AddComponent<CoinColliderStats>();
		}),
		(new Regex(@"^Road$"), go => {
			go.AddComponent<RoadControl>();
			// Two car children at local x -3 and 3, inside the half width of 6 that RoadControl's
			// field starts with, so its coroutine moves them as the road's children.
			for (int i = 0; i < 2; i++) Child(go, "car", new Vector3(6 * i - 3, 0.5f, 0f)).AddComponent<Renderer>();
		}),
		(new Regex(@"^animalPig$"), go => {
			go.tag = "animal";
			go.AddComponent<Renderer>();
			Box(go, new Vector3(0.8f, 0.8f, 0.8f));
			go.transform.position = new Vector3(0f, 0.5f, 30f);
		}),
		(new Regex(@"^bulletTank$"), go => {
			go.AddComponent<Rigidbody>();
			Box(go, new Vector3(0.3f, 0.3f, 0.6f));
			go.AddComponent<BulletScript>().bulletImpactEffect = Effect(go, "impact");
			// Starts far off to the side, away from the lanes.
			go.transform.position = new Vector3(-100f, 1f, 0f);
		}),
		(new Regex(@"^Camera3dGUI$"), go => {
			go.AddComponent<Camera>();
			go.AddComponent<SwipeCamera3d>();
			// Shares x 126 with Char1Display.
			go.transform.position = new Vector3(126f, 1.5f, 2f);
		}),
	};

	/// <summary>
	/// Shared by every option button, in the order ChangeTile expects: on first, off second.
	/// </summary>
	static readonly Sprite On = new Sprite { name = "on" }, Off = new Sprite { name = "off" };

	public static GameManager Build()
	{
		// Cleared so a second Build does not keep objects of the first.
		objects.Clear();
		// The manager tag is how PlayerController and GoogleBilling find GameManager.
		GameObject managerObject = Add(new GameObject("GameManager"), "manager");
		GameManager manager = managerObject.AddComponent<GameManager>();

		GameObject camera = Add(new GameObject("Main Camera", typeof(Camera), typeof(FollowCurrentChar), typeof(TwirlEffect), typeof(VortexEffect)), "MainCamera");
		camera.GetComponent<TwirlEffect>().enabled = camera.GetComponent<VortexEffect>().enabled = false;
		// z -7 is the vehicle's start z 6 minus PlayerController.cameraBehind 13, so the camera
		// starts where Update would keep it.
		camera.transform.position = new Vector3(6f, 25f, -7f);
		camera.transform.rotation = Quaternion.Euler(53f, 340f, 0f);
		Add(new GameObject("Directional Light", typeof(Light)), "mainlight");
		// PlayerController finds AdMob through the aux tag.
		Add(new GameObject("Aux", typeof(AdMob), typeof(PlayLeaderBoard)), "aux");
		// Player.Run sends GUI_controller method names to this object.
		Add(new GameObject("Buttons", typeof(GUI_controller)), null);
		GameObject jumper = Add(new GameObject("Jumper", typeof(CharacterController), typeof(Renderer)), null);
		Tap tap = jumper.AddComponent<Tap>();
		tap.jumpSpeed = 8f;
		tap.gravity = 20f;
		jumper.transform.position = new Vector3(-8f, 1f, 20f);

		Dictionary<string, string[]> layout = new Dictionary<string, string[]>();
		foreach (string line in Layout.Split('\n'))
		{
			string[] parts = line.Trim().Split(' ');
			if (parts.Length == 4) layout[parts[0]] = parts;
		}
		// Twenty rows at 0, 0 under the GUI camera are added for winsmallCoin1 to winsmallCoin20,
		// so fields with those names are built as UI.
		for (int i = 1; i <= 20; i++) layout["winsmallCoin" + i] = new[] { "winsmallCoin" + i, "0", "0", "-" };

		foreach (FieldInfo field in typeof(GameManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(AudioClip)) field.SetValue(manager, new AudioClip { name = field.Name });
			// currentCharacter is skipped, so no object is made for it here.
			if (field.FieldType == typeof(GameObject) && field.Name != "currentCharacter") field.SetValue(manager, Make(field.Name, layout.ContainsKey(field.Name)));
		}
		// The row loop below looks up every Layout name and parent in objects and throws on a
		// missing one; Wheel is made here by name for its row and given its tag.
		Make("Wheel", true).tag = "spinner";
		objects["DisplayBestDistance"].tag = "bestscore";

		foreach (string[] parts in layout.Values)
		{
			RectTransform rect = objects[parts[0]].GetComponent<RectTransform>();
			// The parent is set before the position so the layout value ends as the local
			// position; rows with - sit under CameraGUI.
			rect.parent = parts[3] == "-" ? manager.CameraGUI.transform : objects[parts[3]].transform;
			// Invariant parsing keeps the 0.5 in Gift_part1's row from depending on locale.
			rect.anchoredPosition = new Vector2(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture));
		}
		foreach (GameObject go in objects.Values)
		{
			// Deactivation waits until every object is built and placed.
			if (Hidden.IsMatch(go.name)) go.SetActive(false);
			if (Prefabs.IsMatch(go.name)) Engine.Prefab(go);
		}
		// Runs last, after all objects are built, placed and registered.
		Engine.Load();
		return manager;
	}

	static GameObject Add(GameObject go, string tag)
	{
		// A null tag leaves the object's tag as it was.
		if (tag != null) go.tag = tag;
		objects[go.name] = go;
		return go;
	}

	static GameObject Make(string name, bool ui)
	{
		if (!ui)
		{
			GameObject go = Add(new GameObject(name), null);
			foreach ((Regex pattern, Action<GameObject> make) in Kinds)
				if (pattern.IsMatch(name))
				{
					make(go);
					break;
				}
			return go;
		}
		GameObject element = Add(new GameObject(name, typeof(RectTransform), Texts.IsMatch(name) ? typeof(Text) : typeof(Image)), null);
		Type script;
		if (Scripts.TryGetValue(name, out script)) element.AddComponent(script);
		// TimerIven starts with its text set rather than empty.
		if (name == "TimerIven") element.GetComponent<Text>().text = "NEXT GIFT";
		if (name == "TutorialHand") element.GetComponent<Tutorial>().sprites = new[] { new Sprite { name = "rest" }, new Sprite { name = "press" } };
		if (OptionButtons.IsMatch(name))
		{
			ChangeTile tile = element.AddComponent<ChangeTile>();
			tile.sprites = new[] { On, Off };
			// The label is registered as the button's name plus Label and parented to the button,
			// outside Layout.
			tile.text = Add(new GameObject(name + "Label", typeof(RectTransform), typeof(Text)), null);
			tile.text.transform.parent = element.transform;
		}
		return element;
	}

	static void Vehicle(GameObject go)
	{
		go.tag = "Player";
		// z 6 is the start z that the main camera's offset assumes.
		go.transform.position = new Vector3(0f, 1f, 6f);
		go.AddComponent<Rigidbody>();
		go.AddComponent<Renderer>();
		Box(go, new Vector3(0.6f, 0.6f, 1f));
		PlayerController controller = go.AddComponent<PlayerController>();
		controller.runSpeed = 8f;
		// runSpeed 8 stays within the 10 units a second that PlayerController's comment sets; the
		// controller starts disabled.
		controller.enabled = false;
		if (go.name == "Char5") Effect(go, "smoke").AddComponent<Char5Smoke>();
		if (go.name == "Char24") TieFighter(go);
	}

	// The TIE fighter's guns on vehicle 24, low enough that their lasers, in three pairs, meet the
	// barriers and wagons ahead.
	static void TieFighter(GameObject vehicle)
	{
		GameObject tie = Child(vehicle, "TieFighter", new Vector3(0f, -0.4f, 0f));
		tie.tag = "tie";
		TieFighter fighter = tie.AddComponent<TieFighter>();
		GameObject[] lasers = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			lasers[i] = Child(tie, "laser" + (i + 1), Vector3.zero);
			lasers[i].AddComponent<Rigidbody>();
			Box(lasers[i], new Vector3(0.1f, 0.1f, 0.5f));
			laserTieFighter laser = lasers[i].AddComponent<laserTieFighter>();
			// i / 2 + 1 pairs the lasers: 1 and 2 get number 1, 3 and 4 number 2, 5 and 6 number
			// 3.
			laser.number = i / 2 + 1;
			laser.particle = Effect(lasers[i], "spark").GetComponent<ParticleSystem>();
			lasers[i].transform.position = new Vector3(-45f, 1f, 0f);
		}
		fighter.laser1 = lasers[0];
		fighter.laser2 = lasers[1];
		fighter.laser3 = lasers[2];
		fighter.laser4 = lasers[3];
		fighter.laser5 = lasers[4];
		fighter.laser6 = lasers[5];
	}

	// A barrier or a wagon: a box collider on a Rigidbody; a wagon also has a mesh collider at its front.
	static void Obstacle(GameObject go, string tag, Vector3 size, bool front)
	{
		go.tag = tag;
		go.AddComponent<Rigidbody>();
		go.AddComponent<Renderer>();
		Box(go, size);
		// Only wagons and MainTrack get the front child, a MeshCollider tagged frontalCollider.
		if (front) Child(go, "front", Vector3.zero).AddComponent<MeshCollider>().tag = "frontalCollider";
	}

	static void Box(GameObject go, Vector3 size) { go.AddComponent<BoxCollider>().size = size; }

	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		// Parent set first so the local position is measured from the parent.
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	static GameObject Effect(GameObject parent, string name)
	{
		GameObject effect = Child(parent, name, Vector3.zero);
		effect.AddComponent<ParticleSystem>();
		return effect;
	}

	/// <summary>
	/// Reads the first run of digits: Char12Display gives 12, cloud3 gives 3.
	/// </summary>
	static int Number(string name) { return int.Parse(Regex.Match(name, @"\d+").Value); }
}
