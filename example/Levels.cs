// Builds each level's objects in code, as Unity loads a scene: engine scene files are not
// written. Missing art is a blank placeholder texture; the colour wheel is a few coloured blocks.
using System.Reflection;
using UnityEngine;

public static class Levels
{
	public static void Register ()
	{
		Host.Level ("MenuLevel", MenuLevel);
		Host.Level ("Start", StartLevel);
		Host.Level ("MainGame", MainGame);
		Host.Level ("Beat1", () => {
			MainCamera (null);
			Make ("Beat1", 0, 0).AddComponent<Beat1> ().LevelName = "Scene2";
		});
		Host.Level ("Scene2", Scene2);
		Host.Level ("Win", () => {
			MainCamera (null);
			Sounds ();
			Button ("Quit", 0, 0);
		});
	}

	// ---- small helpers: one object with its components in a line ----

	public static readonly Texture2D Blank = Placeholder ("blank", 4, 4);

	static Texture2D Placeholder (string name, int width, int height)
	{
		Texture2D texture = new Texture2D (width, height);
		texture.name = name;
		return texture;
	}

	public static Sprite BlankSprite ()
	{
		return Sprite.Create (Blank, new Rect (0, 0, 4, 4), new Vector2 (0.5f, 0.5f));
	}

	public static GameObject Make (string name, float x, float y, Transform parent = null)
	{
		GameObject go = new GameObject (name);
		// The parent is set before the position, so x and y are local to the parent: a child at
		// (0, 0.8) sits 0.8 above its parent's origin, and with no parent they are world
		// coordinates.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	// A visible object with a collider of the given size.
	public static GameObject Solid (string name, float x, float y, float size = 1f, Transform parent = null)
	{
		GameObject go = Make (name, x, y, parent);
		go.AddComponent<SpriteRenderer> ().sprite = BlankSprite ();
		go.AddComponent<BoxCollider2D> ().size = new Vector2 (size, size);
		return go;
	}

	public static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	public static Camera MainCamera (Transform parent)
	{
		GameObject go = Make ("Main Camera", 0, 0, parent);
		// Camera.main finds the camera by this tag; Player passes its own transform, so its camera
		// is a child that moves with it.
		go.tag = "MainCamera";
		return go.AddComponent<Camera> ();
	}

	public static SoundEffectsHelper Sounds ()
	{
		SoundEffectsHelper s = Make ("SoundEffectsHelper", 0, 0).AddComponent<SoundEffectsHelper> ();
		// Every public field of type AudioClip gets a clip named after the field, so a field added
		// to SoundEffectsHelper is filled without a change here.
		foreach (FieldInfo f in typeof(SoundEffectsHelper).GetFields ())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue (s, Clip (f.Name));
		return s;
	}

	public static LoadLevelOnMouse Button (string levelName, float x, float y)
	{
		GameObject go = Solid (levelName, x, y);
		// Button ("Start", 0, 1) makes an object "Start" at (0, 1) with a 3 by 1 collider and
		// LevelName "Start".
		go.GetComponent<BoxCollider2D> ().size = new Vector2 (3, 1);
		LoadLevelOnMouse button = go.AddComponent<LoadLevelOnMouse> ();
		button.LevelName = levelName;
		return button;
	}

	// A health bar as the player and the enemies carry it: a ProgressBar over a "HealthMeter" sprite.
	public static ProgressBar Bar (Transform parent, string name = "ProgressBar")
	{
		// The bar sits 0.8 above its parent's origin, with the HealthMeter sprite as its child at
		// the bar's own origin.
		GameObject bar = Make (name, 0, 0.8f, parent);
		Make ("HealthMeter", 0, 0, bar.transform).AddComponent<SpriteRenderer> ().sprite = BlankSprite ();
		ProgressBar progress = bar.AddComponent<ProgressBar> ();
		progress.healthSkin = Blank;
		return progress;
	}

	public static GameObject Projectile (string name)
	{
		return Host.Prefab (() => {
			GameObject go = Solid (name, 0, 0, 0.3f);
			// Only the name "ProjectileEnemy" sets isEnemy; Player's trigger also matches the name
			// of its copies, "ProjectileEnemy(Clone)", so this name must stay as it is.
			go.AddComponent<Projectile> ().isEnemy = name == "ProjectileEnemy";
			return go;
		});
	}

	// An enemy with the defaults that the editor's Reset gives a newly added one, and a health bar.
	static T EnemyAt<T> (float x, float y) where T : Enemy
	{
		GameObject go = Solid (typeof(T).Name, x, y);
		go.AddComponent<Animator> ();
		T enemy = go.AddComponent<T> ();
		// Reflection looks up a non-public instance method named Reset on T and calls it as the
		// editor would; if none is found, GetMethod gives null and Invoke throws. It runs before
		// Bar and before any caller's settings, so those settings win over its defaults.
		typeof(T).GetMethod ("Reset", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (enemy, null);
		Bar (go.transform);
		return enemy;
	}

	// An enemy prefab that is also a quest target.
	public static T Enemy<T> (float aggroRange) where T : Enemy
	{
		T enemy = null;
		// Host.Prefab runs the builder at once and returns its object, which is dropped here; the
		// enemy component comes out through the captured variable, set by the time Prefab returns.
		Host.Prefab (() => {
			enemy = EnemyAt<T> (0, 0);
			enemy.AggroRange = aggroRange;
			enemy.gameObject.AddComponent<QuestTarget> ();
			return enemy.gameObject;
		});
		return enemy;
	}

	public static Player Player (float x, float y, GameObject bitPet)
	{
		GameObject go = Solid ("Player", x, y);
		Health health = go.AddComponent<Health> ();
		health.TotalHitPoints = health.CurHitPoints = 10;
		go.AddComponent<Shield> ();
		Player player = go.AddComponent<Player> ();
		player.projectile = Projectile ("ProjectilePlayer");
		MainCamera (go.transform).transform.localPosition = new Vector3 (0, 0, -10);
		// Player.Start looks this child up by the name "MeleeWeapon" and tints its SpriteRenderer,
		// which Solid supplies; its collider is 2.5 square.
		Solid ("MeleeWeapon", 0, 0, 2.5f, go.transform).AddComponent<MeleeAttack> ();
		// A null pet, as in Scene2, means no Targeter; otherwise an 8 by 8 Targeter child is
		// linked to the pet's BitPet component.
		if (bitPet != null) {
			GameObject targeter = Make ("Targeter", 0, 0, go.transform);
			targeter.AddComponent<BoxCollider2D> ().size = new Vector2 (8, 8);
			targeter.AddComponent<Targeter> ().bit = bitPet.GetComponent<BitPet> ();
		}
		Bar (go.transform);
		return player;
	}

	// Helpers, music and the game's counters, as every game level holds them.
	public static Global Helpers ()
	{
		Sounds ();
		// The explosion is a prefab object; its ParticleSystem, with a 0.5 s lifetime, is added
		// after Prefab returns, and SpecialEffectsHelper holds the component.
		ParticleSystem explosion = Host.Prefab (() => Make ("Explosion", 0, 0)).AddComponent<ParticleSystem> ();
		explosion.startLifetime = 0.5f;
		Make ("SpecialEffectsHelper", 0, 0).AddComponent<SpecialEffectsHelper> ().explosionEffect = explosion;
		Make ("DeathCounter", 0, 0).AddComponent<GUIText> ().text = "Deaths: 0";
		GameObject global = Make ("Global", 0, 0);
		AudioSource music = global.AddComponent<AudioSource> ();
		Global g = global.AddComponent<Global> ();
		g.mainMusic = music.clip = Clip ("main music");
		g.bossMusic = Clip ("boss music");
		g.pointPrefab = Host.Prefab (() => Make ("Point", 0, 0));
		g.pointPrefab.AddComponent<GUIText> ();
		g.pointPrefab.AddComponent<PointIndicator> ().color = Color.red;
		return g;
	}

	public static GameObject Spawn (float x, float y, bool forPlayer)
	{
		GameObject go = Make ("SpawnLocation", x, y);
		go.tag = "SpawnLocation";
		go.AddComponent<SpawnLocationScript> ().isForPlayer = forPlayer;
		return go;
	}

	// Text and dialogue boxes for one speaker: a GUIText and one GUITexture a line.
	static GameObject TalkBox (string name, int lines)
	{
		GameObject go = Make (name, 0, 0);
		go.AddComponent<GUIText> ();
		// One GUITexture per line, all showing Blank: the pet and the quest log get one, each NPC
		// two.
		for (int i = 0; i < lines; i++)
			go.AddComponent<GUITexture> ().texture = Blank;
		return go;
	}

	// The pet's talk node, "Dialogue1", which the pet carries along.
	public static BitPetDialogue PetDialogue (Transform hero)
	{
		GameObject node = Solid ("Dialogue1", -2, 0, 1.5f);
		node.AddComponent<DialogueNodeBIT> ();
		BitPetDialogue petTalk = node.AddComponent<BitPetDialogue> ();
		petTalk.player = hero;
		petTalk.talkLines = new[] { "Hi PLAYERNAME, I am BIT. I will follow you and bite what attacks you." };
		GameObject petBox = TalkBox ("BitTalk", 1);
		petTalk.talkTextGUI = petBox.GetComponent<GUIText> ();
		petTalk.textures = petBox.GetComponents<GUITexture> ();
		return petTalk;
	}

	static NpcDialogue Npc<T> (string name, float x, float y, int questId, int targets, string summary, Transform player) where T : NpcFunctionalityBase
	{
		GameObject go = Solid (name, x, y, 2f);
		KillEnemyQuest quest = go.AddComponent<KillEnemyQuest> ();
		quest.questId = questId;
		quest.targetCount = targets;
		quest.questSummary = summary;
		// Components go on in this order: the quest first, then the NPC's own T, then the
		// dialogue.
		go.AddComponent<T> ();
		NpcDialogue dialogue = go.AddComponent<NpcDialogue> ();
		dialogue.player = player;
		dialogue.talkLines = new[] { "Hello PLAYERNAME! My files are infected. A virus slipped in through the network, and now my documents fall apart one by one.", summary + " Will you help me?" };
		GameObject box = TalkBox (name + "Talk", 2);
		dialogue.talkTextGUI = box.GetComponent<GUIText> ();
		dialogue.textures = box.GetComponents<GUITexture> ();
		return dialogue;
	}

	// ---- the levels ----

	static void MenuLevel ()
	{
		MainCamera (null);
		// FirstGameManager's Start reaches TheGameState, which creates the GlobalGameManager
		// holder on first use and keeps it across level loads.
		Make ("FirstGameManager", 0, 0).AddComponent<FirstGameManager> ();
		Sounds ();
		Button ("Start", 0, 1);
		Button ("Quit", 0, -1);
	}

	public static Texture2D ColorWheel ()
	{
		Texture2D wheel = Placeholder ("colour wheel", 100, 100);
		Color[] blocks = { Color.red, new Color (0, 1, 0), Color.blue, new Color (1, 1, 0) };
		// Integer division splits the 100 by 100 texture into four 50 by 50 blocks: index (x / 50)
		// + 2 * (y / 50) gives red at low x and low y (0), green at high x (1), blue at high y (2)
		// and yellow at both high (3); e.g. pixel (70, 20) gives 1 + 0, green.
		for (int x = 0; x < 100; x++)
			for (int y = 0; y < 100; y++)
				wheel.SetPixel (x, y, blocks[(x / 50) + 2 * (y / 50)]);
		return wheel;
	}

	static void StartLevel ()
	{
		MainCamera (null);
		Make ("Background", 0, 0).AddComponent<BackgroundDrawer> ().backgroundTexture = Blank;
		GameObject selection = Make ("CharacterSelection", 0, 0);
		CharacterSelection names = selection.AddComponent<CharacterSelection> ();
		names.promptStyle = new GUIStyle ();
		names.playerNameTextStyle = new GUIStyle ();
		// A preview named "Player" at (3, 0) with a MeleeWeapon child, but no Player component;
		// the ColorPicker is handed this object.
		GameObject preview = Make ("Player", 3, 0);
		preview.AddComponent<SpriteRenderer> ().sprite = BlankSprite ();
		Make ("MeleeWeapon", 0.5f, 0, preview.transform).AddComponent<SpriteRenderer> ().sprite = BlankSprite ();
		ColorPicker picker = Make ("ColorPicker", 0, 0).AddComponent<ColorPicker> ();
		picker.colorPicker = ColorWheel ();
		picker.player = preview;
		Sounds ();
	}

	static void MainGame ()
	{
		Global global = Helpers ();
		GameObject bitPet = Solid ("BitPet", -2, 0);
		// The BitPet component must be on the pet before Player is built, since Player reads it
		// for the Targeter.
		bitPet.AddComponent<BitPet> ();
		Player player = Player (0, 0, bitPet);
		Transform hero = player.transform;

		PetDialogue (hero);

		Spawn (0, 0, true);
		Spawn (30, 0, true);
		Spawn (20, -20, false);

		// Npc1 gives quest 1, which needs 2 targets, and uses a CorruptedFile prefab with aggro
		// range 8; Npc5 and Npc6 below take the prefab's GameObject, the others its enemy
		// component.
		Npc<Npc1Functionality> ("Npc1", 4, 0, 1, 2, "Delete 2 corrupted files.", hero).GetComponent<Npc1Functionality> ().objectivePrefab = Enemy<CorruptedFile> (8f);
		Spyware spyware = Enemy<Spyware> (5f);
		spyware.Projectile = Projectile ("ProjectileEnemy");
		Npc<Npc2Functionality> ("Npc2", 0, 12, 2, 1, "Delete the spyware.", hero).GetComponent<Npc2Functionality> ().objectivePrefab = spyware;
		Npc<Npc3Functionality> ("Npc3", 12, 12, 3, 1, "Delete the trojan.", hero).GetComponent<Npc3Functionality> ().objectivePrefab = Enemy<Trojan> (6f);
		Npc<Npc4Functionality> ("Npc4", -12, 12, 4, 1, "Delete the worm.", hero).GetComponent<Npc4Functionality> ().objectivePrefab = Enemy<Worm> (5f);
		Npc<NpcSpawnNearFunctionality> ("Npc5", 24, 12, 5, 2, "Delete 2 files near me.", hero).GetComponent<NpcSpawnNearFunctionality> ().objectivePrefab = Enemy<CorruptedFile> (5f).gameObject;
		NpcSpawnAtLocationFunctionality at = Npc<NpcSpawnAtLocationFunctionality> ("Npc6", -24, 12, 6, 2, "Delete 2 files at the old server.", hero).GetComponent<NpcSpawnAtLocationFunctionality> ();
		at.objectivePrefab = Enemy<CorruptedFile> (5f).gameObject;
		at.spawnLocation = Make ("OldServer", -24, 18).transform;

		QuestLog log = Make ("QuestLog", 0, 0).AddComponent<QuestLog> ();
		log.player = hero;
		log.talkLines = new[] { "" };
		GameObject logBox = TalkBox ("QuestLogText", 1);
		log.talkTextGUI = logBox.GetComponent<GUIText> ();
		log.textures = logBox.GetComponents<GUITexture> ();

		Solid ("Heart", 8, -6).AddComponent<Heart> ();
		float[] worth = { 1, 5, 0.1f, 2, 0.1f, 2 };
		for (int i = 0; i < worth.Length; i++) {
			// Pickup i uses PickupType i and worth[i] and stands at x = -6 + 2i, e.g. i = 1 gives
			// worth 5 at (-4, -6); the name is "Pickup" plus the enum member's name, or the bare
			// number where PickupType has no member for i.
			Pickup pickup = Solid ("Pickup" + (Pickup.PickupType)i, -6 + 2 * i, -6).AddComponent<Pickup> ();
			pickup.pickupType = (Pickup.PickupType)i;
			pickup.affectedWorth = worth[i];
		}
		Solid ("Item", 10, -6).AddComponent<ItemScript> ();
		Solid ("Item", 10, -8).AddComponent<ItemScript> ();
		GameObject score = Make ("ScoreManager", 12, -6);
		score.AddComponent<SpriteRenderer> ();
		// Handing the ScoreManager to the player lets Player.Update pass collectedItems on
		// whenever it changes.
		player.scoreManager = score.AddComponent<ScoreManager> ();
		Solid ("DeathArea", -10, -6).AddComponent<DeathArea> ();
		Solid ("Teleport", 14, -6).AddComponent<TeleportScript> ().targetLocation = Make ("TeleportTarget", 30, -6).transform;
		QuestTeleportScript questTeleport = Solid ("QuestTeleport", 24, -6).AddComponent<QuestTeleportScript> ();
		questTeleport.targetLocation = Make ("QuestTeleportTarget", 30, -10).transform;
		questTeleport.requiredNumberOfQuests = 1;

		GameObject firewall = Solid ("Firewall", -6, 0);
		firewall.AddComponent<Firewall> ();
		ProgressBar firewallBar = Bar (firewall.transform, "FirewallBar");
		firewallBar.enabled = false;
		firewallBar.barDisplay = 5;

		Solid ("OutlineBlock", -14, -2).AddComponent<OutlineBlockScript> ();
		Solid ("Block", -14, -2);
		Solid ("Block", -16, -2);
		GameObject bounce = Solid ("Bounce", -4, 3);
		// Gravity scale 0 keeps the physics step from pulling this body down.
		bounce.AddComponent<Rigidbody2D> ().gravityScale = 0;
		bounce.AddComponent<Bounce> ();
		Solid ("Flash", -5, -3).AddComponent<Flash> ();
		GameObject look = Make ("MouseLook", 3, -3);
		look.AddComponent<Rigidbody> ();
		look.AddComponent<MouseLook> ();
		Solid ("Gateway", 20, 7, 2f).AddComponent<Gateway> ().LevelName = "Beat1";
	}

	static void Scene2 ()
	{
		Helpers ();
		Player (0, 0, null);
		Spawn (0, 0, true);
		// The Trojan is built with EnemyAt, not Enemy<T>: a level object rather than a prefab,
		// with no QuestTarget and the Reset default aggro range, marked as the boss.
		EnemyAt<Trojan> (0, 6).IsBoss = true;
	}
}
