// The start's scene: the host's part that Unity would do from its scene file. It builds in code
// the objects that the game's scripts look up, are handed in their fields or need wired
// (shared/scene.md); art, sounds and effects are blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Build is the one entry point, and Program hands it to Host.Load. Build first creates every
/// object and stores the named values in inspector. Its final loop then fills each script's empty
/// public fields from inspector, so a value a field needs must be stored before that loop runs.
/// </summary>
public static class GameScene
{
	/// <summary>What the inspector hands the scripts' fields, by the fields' names.</summary>
	static Dictionary<string, object> inspector;
	/// <summary>
	/// Every GameObject that Obj makes goes in here, in creation order, including those that are
	/// then passed to Host.Prefab. Build's last loop wires the scripts on all of them.
	/// </summary>
	static List<GameObject> built;

	/// <summary>
	/// These are the text children that both the pause panel and the result panel get.
	/// </summary>
	static readonly string[] results = { "Scorenumber", "BestScoreNb", "KillNb", "GoldNb" };

	public static void Build ()
	{
		// Both collections are made anew on each call, so a second Build keeps no objects or
		// values from the first.
		inspector = new Dictionary<string, object> ();
		built = new List<GameObject> ();
		foreach (var art in new[] { "avachar1", "avachar1kill", "avachar2", "avachar2kill", "pausee", "resumee", "changmute", "changsound",
			"selectItem", "dayBack1", "nightBack1", "dayBack2", "nightBack2" }) {
			// Each placeholder is a 1×1 sprite named after its key. Program's show prints that
			// name for an image that uses it, for example "sprite avachar1".
			var sprite = Sprite.Create (new Texture2D (1, 1), new Rect (0, 0, 1, 1), Vector2.zero);
			sprite.name = art;
			inspector[art] = sprite;
		}
		// Each effect is an empty object handed to Host.Prefab under its own name.
		foreach (var effect in new[] { "Ef_blood", "Ef_bloodchar", "Ef_die", "Ef_save" })
			inspector[effect] = Host.Prefab (Obj (effect));

		// ---- prefabs ----
		inspector["shop"] = Panel ("ShopPanel", null, new[] { "AllGoldTxt" }, ("PriceBT1", typeof (UIprice1)), ("PriceBT2", typeof (UIprice2)),
			("PriceBT3", typeof (UIprice3)), ("PriceBT4", typeof (UIprice4)), ("BackShop", typeof (UIbackItem)), ("Go", typeof (UIback)));
		// Each pass builds a separate SettingPanel with its own buttons, so "setting" and
		// "backcredits" hold two different objects.
		foreach (var settings in new[] { "setting", "backcredits" })
			inspector[settings] = Panel ("SettingPanel", null, new string[0], ("Musicc", typeof (UImusicc)), ("Soundd", typeof (UIsound)),
				("Credits", typeof (UIcredits)), ("Help", typeof (UIhelp)), ("BackSetting", typeof (UIbacksetting)));
		inspector["credits"] = Panel ("CreditsPanel", null, new string[0], ("BackCredits", typeof (UIbackcredits)));
		// The help panel's back button reuses UIbackcredits.
		inspector["help"] = Panel ("HelpPanel", null, new string[0], ("BackHelp", typeof (UIbackcredits)));
		inspector["howtoplay"] = Panel ("HowToPlay", null, new string[0], ("YesHow", typeof (UIyesHow)));
		inspector["backHow"] = Panel ("BackHow", typeof (UIbackHow), new string[0]);
		// Each key gets its own panel, named after the key, with UIBACKOBJECT on its root and no
		// children.
		foreach (var back in new[] { "backshop", "backshopp", "backsetting", "resume" })
			inspector[back] = Panel (back, typeof (UIBACKOBJECT), new string[0]);
		inspector["pause"] = Panel ("PausePanel", null, results, ("Resume", typeof (UIresume)), ("Menu", typeof (UImenu)), ("Retry", typeof (UIretry)));
		// The result panel is kept in a local so that the SaveIm image can be parented under it
		// before it is stored under "UIResult".
		var result = Panel ("ResultPanel", null, results, ("Menu", typeof (UImenu)), ("Retry", typeof (UIretry)), ("SaveMe", typeof (UIsaveMe)));
		Image ("SaveIm", result).gameObject.AddComponent<SaveIm> ();
		inspector["UIResult"] = result;

		// Arrow breaks on the tags "darts", "luoikiem", "luoikiemchao" and "skillspecial", and it
		// hurts on the tag "player". Those tags are set on the objects below.
		var arrow = Obj ("Arrow", null, "arrow");
		arrow.AddComponent<BoxCollider2D> ().isTrigger = true;
		arrow.AddComponent<Arrow> ();
		inspector["arrow"] = Host.Prefab (arrow);
		var enemies = new[] { typeof (Enemy1), typeof (Enemy2), typeof (Enemy3), typeof (Enemy4), typeof (Enemy5) };
		// The keys count from 1. Index 0, Enemy1, is stored as "enemylv1", and index 4 as
		// "enemylv5".
		for (int i = 0; i < enemies.Length; i++) {
			var enemy = Obj (enemies[i].Name);
			enemy.AddComponent<Animator> ();
			enemy.AddComponent<BoxCollider2D> ();
			enemy.AddComponent<Rigidbody2D> ();
			enemy.AddComponent (enemies[i]);
			inspector["enemylv" + (i + 1)] = Host.Prefab (enemy);
		}

		var darts = Obj ("Darts", null, "darts");
		darts.AddComponent<Rigidbody2D> ();
		darts.AddComponent<BoxCollider2D> ().isTrigger = true;
		// AddComponent's result only sets speed, so the next line looks the script up again to set
		// its child object.
		darts.AddComponent<ObjectDarts> ().speed = 1000f;
		darts.GetComponent<ObjectDarts> ().slashardarts = Obj ("slashardarts", darts);
		inspector["darts"] = Host.Prefab (darts);
		var slash = Obj ("Slashchao");
		slash.AddComponent<BoxCollider2D> ().isTrigger = true;
		slash.AddComponent<Slashchao> ().slasharchao = Obj ("slasharchao", slash);
		inspector["slashchao"] = Host.Prefab (slash);

		// The keys are built from the time of day. "day" gives "dayss" and "daytree"; "night"
		// gives "nightss" and "nighttree".
		foreach (var time in new[] { "day", "night" }) {
			var scenery = Obj (time + "Scene");
			Touchable<BighomeControl> ("Bighome", scenery, "bighome");
			Touchable<Baner> ("Baner", scenery, "baner");
			Touchable<Banersmall> ("Banersmall", scenery, "banersmall");
			inspector[time + "ss"] = Host.Prefab (scenery);
			var tree = Obj (time + "Tree");
			tree.AddComponent<alltreeControl> ();
			inspector[time + "tree"] = Host.Prefab (tree);
		}

		var entry = Obj ("ScoreEntry");
		Text ("FriendName", entry);
		Text ("FriendScore", entry);
		Image ("FriendAvatar", entry);
		inspector["ScoreEntryPanel"] = Host.Prefab (entry);

		// ---- the scene ----
		var camera = Obj ("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera> ();
		camera.transform.position = new Vector3 (0, 0, -10);

		var sound = Obj ("Sound");
		// The sources are added in the enum's order, which is the order SoundS's values index.
		// Each clip is 44100 samples at 44100 Hz, so one second of mono silence, named after its
		// id so that show can list it. Only BACKGROUND loops.
		foreach (SoundS id in Enum.GetValues (typeof (SoundS))) {
			var source = sound.AddComponent<AudioSource> ();
			source.clip = AudioClip.Create (id.ToString (), 44100, 1, 44100, false);
			source.loop = id == SoundS.BACKGROUND;
		}
		sound.AddComponent<Soundmanager> ();

		var control = Obj ("GameControl");
		// The start panel's buttons and the question panels below subscribe methods of this
		// GameController, so it has to exist first.
		var game = control.AddComponent<GameController> ();
		control.AddComponent<GameManagerr> ();
		control.AddComponent<UnityVideoAds> ();
		control.AddComponent<UnityAdsExample> ();

		var start = Obj ("StartPanel");
		inspector["startpanel"] = start;
		Button ("Play", start, game.ShopMenu);
		Button ("Settings", start, game.Setting);
		// Rank and Facebook get no listener; their added scripts handle them instead.
		Button ("Rank", start).gameObject.AddComponent<UIrank> ();
		Button ("Facebook", start).gameObject.AddComponent<UIshareFB> ();
		var findchar = Obj ("Findchar").AddComponent<Findchar> ();
		// Both characters are empty objects handed to Host.Prefab.
		findchar.player = Host.Prefab (Obj ("Character1"));
		findchar.player2 = Host.Prefab (Obj ("Character2"));
		Button ("Switch", start, findchar.SwitchPlayer);

		inspector["txtGod"] = Text ("txtGod");
		inspector["txtScore"] = Text ("txtScore");
		inspector["txtRevive"] = Text ("txtRevive");
		inspector["btPause"] = Button ("btPause", null, game.Pause);
		// Arrow finds this image by the name "AvatarImage" and swaps its sprite on a hit, so the
		// name has to stay the same.
		Image ("AvatarImage").sprite = (Sprite) inspector["avachar1"];
		inspector["nendenChao"] = Obj ("nendenChao");
		Image ("HealthIm").gameObject.AddComponent<HealthIm> ();
		// The object is stored before HealthIm50 is added to it, so Wire will fill a field named
		// Health50 with the same object.
		inspector["Health50"] = Image ("Health50").gameObject;
		((GameObject) inspector["Health50"]).AddComponent<HealthIm50> ();
		var hoachao = Image ("HoaChaoIm").gameObject.AddComponent<HoaChaoIm> ();
		hoachao.Ef_Hoachao = Obj ("Ef_Hoachao", hoachao.gameObject);
		Image ("DartsIm").gameObject.AddComponent<DartsIm> ().coolingDown = true;
		Image ("SpecialIm").gameObject.AddComponent<SpecialIm> ();

		// Touchable has no default tag, so "Untagged" is passed explicitly. HoachaoControl's Start
		// looks up the trigger box that Touchable adds. The Button added here is what gets stored
		// under "btHoachao".
		inspector["btHoachao"] = Touchable<HoachaoControl> ("HoachaoControl", null, "Untagged").gameObject.AddComponent<Button> ();
		Touchable<DartsControl> ("DartsControl", null, "Untagged");
		// SpecialControl's Start looks up a CircleCollider2D, which Touchable would not add, so
		// this object is built by hand.
		var special = Obj ("SpecialControl");
		special.AddComponent<CircleCollider2D> ();
		special.AddComponent<SpecialControl> ();

		// Question panels start inactive. Program's click only finds active buttons, so MenuYes
		// and MenuNo cannot be clicked until something shows the panel.
		inspector["ansMenu"] = Question ("ansMenu", "Menu", game.YesBT, game.NoBT);
		((GameObject) inspector["ansMenu"]).AddComponent<UIansMenu> ();
		inspector["ansRytry"] = Question ("ansRytry", "Retry", game.YesBTretry, game.NoBTretry);

		// Arrow and DartsControl find this object by the name "Player", and Arrow's hit test
		// checks the tag "player".
		var player = Obj ("Player", null, "player");
		player.transform.position = new Vector3 (-6, 0, 0);
		player.AddComponent<Animator> ();
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<BoxCollider2D> ();
		// Touchable<BoxCollider2D> returns the trigger box itself. Wire then puts that box into
		// PlayerController's luoikiem field through the "luoikiem" key.
		inspector["luoikiem"] = Touchable<BoxCollider2D> ("Sword", player, "luoikiem");
		var chaoSword = Obj ("SwordChao", player, "luoikiemchao");
		chaoSword.AddComponent<PolygonCollider2D> ().isTrigger = true;
		chaoSword.AddComponent<luoikiemchao> ();
		Touchable<skillspecial> ("Skill", player, "skillspecial");
		Touchable<BoxCollider2D> ("HitZone", player, "hit");
		Touchable<BoxCollider2D> ("SlashZone", player, "enemyslash");
		Touchable<BoxCollider2D> ("ArrowZone", player, "dangerarrow");
		player.AddComponent<PlayerController> ();

		foreach (var layer in new[] { typeof (Bground1), typeof (Bground2), typeof (Pane1), typeof (Pane2), typeof (Road1), typeof (Road2) }) {
			// Only the roads get a tag: the type's name in lower case, so Road2 is tagged "road2".
			// Bground gets an Image and Road gets a box; the Pane layers get only an Animator and
			// their script.
			var go = Obj (layer.Name, null, layer.Name.StartsWith ("Road") ? layer.Name.ToLower () : "Untagged");
			go.AddComponent<Animator> ();
			if (layer.Name.StartsWith ("Bground")) go.AddComponent<Image> ();
			if (layer.Name.StartsWith ("Road")) go.AddComponent<BoxCollider2D> ();
			go.AddComponent (layer);
		}

		var spawners = new[] { typeof (SpawnEnemy1), typeof (SpawnEnemy2), typeof (SpawnEnemy3), typeof (SpawnEnemy4), typeof (SpawnEnemy5) };
		foreach (var spawner in spawners) {
			var go = Obj (spawner.Name);
			// Every spawner sits at x = 12, turned 180 degrees about y.
			go.transform.position = new Vector3 (12, 0, 0);
			go.transform.rotation = Quaternion.Euler (0, 180, 0);
			go.AddComponent (spawner);
		}
		var spawnScene = Obj ("SpawnScene").AddComponent<SpawnScene> ();
		spawnScene.transform.position = new Vector3 (15, 2, 0);
		spawnScene.Timemin = 3f;
		spawnScene.Timemax = 6f;
		Obj ("Spawntree").AddComponent<Spawntree> ().transform.position = new Vector3 (15, 1, 0);

		// The logout, share, invite, query and score buttons below call this FBholder's methods
		// directly.
		var fb = Obj ("FB").AddComponent<FBholder> ();
		inspector["UIFBIsLoggedIn"] = Obj ("FBLoggedIn");
		inspector["UIFBAvatar"] = Image ("FBAvatar").gameObject;
		inspector["UIFBUserName"] = Text ("FBUserName").gameObject;
		inspector["ScoreScrollList"] = Obj ("FBScores");
		Button ("FBLogout", null, fb.FBlogout);
		Button ("FBShare", null, fb.ShareWithFriends);
		Button ("FBInvite", null, fb.InviteFriends);
		Button ("FBQueryScores", null, fb.QueryScores);
		Button ("FBSetScore", null, fb.SetScore);

		Obj ("ScreenFit").AddComponent<Screenresuluton> ().cube = Obj ("Cube");

		// This loop runs last, when inspector holds every key. Wire leaves alone any field that
		// Build already set, such as Screenresuluton.cube or Findchar.player.
		foreach (var go in built)
			foreach (var script in go.GetComponents<MonoBehaviour> ())
				Wire (script);
	}

	/// <summary>Fills each public field that is still empty from the inspector's value of that name.</summary>
	static void Wire (MonoBehaviour script)
	{
		// Only public instance fields are filled, so statics such as HealthIm.cooldown are never
		// touched.
		foreach (var field in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			// The type check stops a value from going into a field of another type, for example a
			// Sprite into a GameObject field. The null check keeps values that are already set.
			// Fields of value types are never null here, so they are never filled.
			if (inspector.TryGetValue (field.Name, out var value) && field.FieldType.IsInstanceOfType (value) && field.GetValue (script) == null)
				field.SetValue (script, value);
		}
	}

	static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged")
	{
		// Any tag other than the default has to match what the scripts compare, for example
		// "player" or "darts".
		var go = new GameObject (name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		built.Add (go);
		return go;
	}

	static Text Text (string name, GameObject parent = null) => Obj (name, parent).AddComponent<Text> ();

	static Image Image (string name, GameObject parent = null) => Obj (name, parent).AddComponent<Image> ();

	static Button Button (string name, GameObject parent = null, UnityAction onClick = null)
	{
		var button = Obj (name, parent).AddComponent<Button> ();
		button.gameObject.AddComponent<Image> ();
		// When no listener is given, the caller attaches a script to the button instead.
		if (onClick != null) button.onClick.AddListener (onClick);
		return button;
	}

	/// <summary>An object with a trigger box and, unless T is the box, the script T.</summary>
	static T Touchable<T> (string name, GameObject parent, string tag) where T : Component
	{
		var go = Obj (name, parent, tag);
		go.AddComponent<BoxCollider2D> ().isTrigger = true;
		// When T is BoxCollider2D, the box just added is returned, so the object gets no second
		// collider.
		return go.GetComponent<T> () ?? go.AddComponent<T> ();
	}

	/// <summary>A prefab screen: a script on its root, texts, and buttons that wire themselves with their scripts.</summary>
	static GameObject Panel (string name, Type rootScript, string[] texts, params (string name, Type script)[] buttons)
	{
		var panel = Obj (name);
		if (rootScript != null) panel.AddComponent (rootScript);
		foreach (var text in texts) Text (text, panel);
		// Each button gets its script rather than a listener.
		foreach (var button in buttons) Button (button.name, panel).gameObject.AddComponent (button.script);
		// Children are made before this call, so what Host.Prefab receives already holds them.
		return Host.Prefab (panel);
	}

	static GameObject Question (string name, string prefix, UnityAction yes, UnityAction no)
	{
		var panel = Obj (name);
		Button (prefix + "Yes", panel, yes);
		Button (prefix + "No", panel, no);
		// Unlike Panel, Question returns the scene object itself, not a prefab.
		panel.SetActive (false);
		return panel;
	}
}
