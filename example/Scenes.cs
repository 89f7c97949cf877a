// The engine's part for the scripts in src/: it registers the assets that they load, builds each
// scene in code, runs frames with the player's landings on platforms, and passes input in. Art and
// sound are blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The first use of Scenes, in Program's Scenes.Load(Scenes.Shop), runs the static field
/// initialisers and then the static constructor, so every asset and scene is registered before any
/// scene is built.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Run turns seconds into frames of this length, so 0.06 s gives 3 frames and 3.1 s gives 155.
	/// </summary>
	public const float FrameTime = 0.02f;
	/// <summary>Half the length of a platform along z.</summary>
	public const float PlatformReach = 1.5f;
	/// <summary>
	/// The order sets each button's x: Red at -100 and Blue at 100.
	/// </summary>
	public static readonly string[] Characters = { "Red", "Blue" };
	/// <summary>
	/// SceneManager.Add returns the list count minus one, so in the constructor's order these
	/// become Shop 0, Game 1, Tutorial 2 and LuckySpin 3.
	/// </summary>
	public static readonly int Shop, Game, Tutorial, LuckySpin;

	/// <summary>
	/// Prefab takes the template out of Engine.objects, so neither Find nor Land ever sees it. Its
	/// copies are named Platform(Clone), which Land matches by the text Platform.
	/// </summary>
	static readonly GameObject platform = Engine.Prefab (new GameObject ("Platform"));
	static readonly GameObject checkMark = Engine.Prefab (new GameObject ("check"));

	static Scenes () {
		GameObject effect = Engine.Prefab (new GameObject ("JumpEffect"));
		effect.AddComponent<ParticleSystem> ();
		// Only Red's properties get the JumpEffect particle prefab; Blue's jumpEffect is left
		// unset.
		AddCharacter ("Red", Color.red, new Color (0.2f, 0.1f, 0.1f), new Color (0.8f, 0.5f, 0.3f), false).jumpEffect = effect.GetComponent<ParticleSystem> ();
		AddCharacter ("Blue", Color.blue, new Color (0.1f, 0.1f, 0.3f), new Color (0.3f, 0.6f, 0.9f), true);
		foreach (string clip in new[] { "Jump", "Lose" }) Resources.Add ("Sounds/" + clip, new AudioClip { name = clip });
		Shop = SceneManager.Add ("Shop", BuildShop);
		Game = SceneManager.Add ("Game", () => BuildRun (false));
		Tutorial = SceneManager.Add ("Tutorial", () => BuildRun (true));
		LuckySpin = SceneManager.Add ("LuckySpin", BuildLuckySpin);
	}

	/// <summary>
	/// Registers the prefab under its own name, colour plus Player, and its material under
	/// Materials/ plus colour; both are paths that BuildShop loads. The properties are returned so
	/// that the caller can set more fields.
	/// </summary>
	static PlayerProperties AddCharacter (string colour, Color color, Color background, Color platformColor, bool doubleJump) {
		GameObject prefab = Engine.Prefab (new GameObject (colour + "Player"));
		// The double-jump character starts turned 45 degrees about y; the other starts with no
		// turn.
		prefab.transform.rotation = Quaternion.Euler (0f, doubleJump ? 45f : 0f, 0f);
		PlayerProperties pp = prefab.AddComponent<PlayerProperties> ();
		pp.minCharge = 5;
		pp.maxCharge = 15;
		pp.chargeSpeedIncrPerSec = 5;
		pp.chargedColor = Color.yellow;
		pp.doubleJump = doubleJump;
		pp.backGroundColor = background;
		pp.platformColor = platformColor;
		Resources.Add (prefab.name, prefab);
		Resources.Add ("Materials/" + colour, new Material { name = colour, color = color });
		return pp;
	}

	/// <summary>Starts a scene afresh, as the menu does: the spawner's static state is reset first.</summary>
	public static void Load (int buildIndex) {
		Randomize.Reset ();
		// LoadScene destroys every object and runs the builder at once. The new scripts' Start
		// waits until the first Engine.Step, inside the next Run.
		SceneManager.LoadScene (buildIndex);
	}

	static void BuildShop () {
		// The objects of the previous scene are already destroyed, so this is the only camera and
		// Camera.main returns it.
		new GameObject ("Main Camera").AddComponent<Camera> ();
		// The material assigned here is shared; the stub Renderer gives the pyramid its own copy
		// on the first read of material.
		new GameObject ("Pyramid").AddComponent<Renderer> ().material = new Material { name = "Stone" };
		new GameObject ("TestPlayer").AddComponent<Renderer> ();
		Transform panel = new GameObject ("Panel").transform;
		for (int i = 0; i < Characters.Length; i++) {
			GameObject button = new GameObject (Characters[i] + "Button");
			button.transform.SetParent (panel);
			button.transform.position = new Vector3 (-100f + 200f * i, -50f, 0f);
			button.AddComponent<Button> ();
			ButtonProperties properties = button.AddComponent<ButtonProperties> ();
			properties.itemPrefab = (GameObject) Resources.Load (Characters[i] + "Player");
			properties.blockMaterial = (Material) Resources.Load ("Materials/" + Characters[i]);
			// Copies made from this prefab are named check(Clone), the name that Program counts.
			properties.CheckMark = checkMark;
		}
		GameObject volume = new GameObject ("VolumeButton");
		volume.AddComponent<Image> ();
		SoundButtonScript sound = volume.AddComponent<SoundButtonScript> ();
		sound.VolHi = new Sprite { name = "VolHi" };
		sound.VolMe = new Sprite { name = "VolMe" };
		sound.VolLo = new Sprite { name = "VolLo" };
		sound.VolMute = new Sprite { name = "VolMute" };
		volume.AddComponent<Button> ().onClick.AddListener (sound.ChangeSoundSetting);
		GameObject link = new GameObject ("LinkButton");
		URLOpen url = link.AddComponent<URLOpen> ();
		link.AddComponent<Button> ().onClick.AddListener (() => url.OpenURL ("https://example.com/more-games"));
	}

	static void BuildRun (bool tutorial) {
		GameObject camera = new GameObject ("Main Camera");
		// FollowBall takes its offset in Start, which runs in the first frame, after the builder
		// has also made Player at the origin, so the offset is (0, 5, -10).
		camera.transform.position = new Vector3 (0f, 5f, -10f);
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioListener> ();
		camera.AddComponent<FollowBall> ();
		// Run, Land and Player all find the player by this name. Its Rigidbody is not kinematic,
		// so each frame applies gravity to it.
		GameObject player = new GameObject ("Player");
		player.AddComponent<Renderer> ();
		player.AddComponent<Rigidbody> ();
		player.AddComponent<PlayerJump> ().TutorialMode = tutorial;
		// This object stays at the origin with no components. Land matches it by name, so a player
		// at y 0 stands on it.
		new GameObject ("StartPlatform");
		new GameObject ("Spawner").AddComponent<Randomize> ().StaticPlatform = platform;
		AddSoundPlayer ();
		GameObject lose = new GameObject ("LoseScreen");
		// The lose screen starts hidden at alpha 0; FadeInFadeOut.Load enables the Canvas and
		// raises the alpha toward 1.
		lose.AddComponent<Canvas> ().enabled = false;
		lose.AddComponent<CanvasGroup> ().alpha = 0f;
		lose.AddComponent<FadeInFadeOut> ();
		new GameObject ("PauseScreen").AddComponent<Canvas> ().enabled = false;
		GameObject score = new GameObject ("ScoreDisplay");
		score.AddComponent<Text> ().text = "0";
		// The score's CanvasGroup starts at alpha 1, and its FadeInFadeOut moves nothing until
		// Load or FadeOut sets a target.
		score.AddComponent<CanvasGroup> ();
		score.AddComponent<FadeInFadeOut> ();
	}

	static void BuildLuckySpin () {
		AddSoundPlayer ();
		Text[] digits = new Text[2];
		for (int i = 0; i < digits.Length; i++) {
			GameObject digit = new GameObject ("Number" + (i + 1));
			digits[i] = digit.AddComponent<Text> ();
			digits[i].text = "0";
			UIFlash flash = digit.AddComponent<UIFlash> ();
			flash.fadeFlash = true;
			flash.speed = 4f;
			flash.iterations = 3;
			// The digit flashes start disabled, and the engine skips disabled behaviours in every
			// frame.
			flash.enabled = false;
		}
		GameObject roll = new GameObject ("NumberRoll");
		// The shown total is read once at build time and is 0 when Points has never been stored.
		roll.AddComponent<Text> ().text = PlayerPrefs.GetInt ("Points").ToString ();
		roll.AddComponent<AudioSource> ();
		roll.AddComponent<Pointaddition> ();
		NumberRoll numberRoll = roll.AddComponent<NumberRoll> ();
		numberRoll.number1 = digits[0];
		numberRoll.number2 = digits[1];
		numberRoll.numberChangeSound = new AudioClip { name = "Rattle" };
		numberRoll.rewardSound = new AudioClip { name = "Reward" };
		numberRoll.buttonPressed = new AudioClip { name = "Click" };
		GameObject spin = new GameObject ("SpinButton");
		spin.AddComponent<Button> ().onClick.AddListener (numberRoll.Spin);
		UIFlash spinFlash = spin.AddComponent<UIFlash> ();
		spinFlash.fadeFlash = true;
		spinFlash.OnlyWhenLuckySpinTime = true;
	}

	static void AddSoundPlayer () {
		GameObject sound = new GameObject ("SoundPlayer");
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<SoundPlayer> ();
	}

	/// <summary>Runs frames for the given time. A player that falls onto a platform from above stops
	/// on it and is sent OnCollisionEnter; one resting on it is only held there.</summary>
	public static void Run (float seconds) {
		// Math.Round guards against float division: 0.1f / 0.02f may come out just under 5, and
		// rounding still gives 5 frames.
		for (int frame = 0; frame < Math.Round (seconds / FrameTime); frame++) {
			// The player is looked up again each frame because Find skips inactive objects, and
			// the bool test is false for null or destroyed objects.
			GameObject player = GameObject.Find ("Player");
			float before = player ? player.transform.position.y : 0f;
			Engine.Step (FrameTime);
			if (player && player.activeSelf) Land (player, before);
		}
	}

	/// <summary>
	/// A landing needs three things: the player was at or above the platform's top before the step,
	/// is below it after the step, and is within 1.5 along z. For a top at y 0 and z 4, a player
	/// going from y 0.05 to -0.15 at z 3 is put back at y 0, stopped, and sent OnCollisionEnter.
	/// </summary>
	static void Land (GameObject player, float before) {
		Transform t = player.transform;
		// The list is copied because OnCollisionEnter may create or destroy objects. Only the
		// first matching platform is handled.
		foreach (GameObject platform in Engine.objects.Where (o => o.name.Contains ("Platform")).ToList ()) {
			Vector3 top = platform.transform.position;
			if (before < top.y || t.position.y >= top.y || Math.Abs (t.position.z - top.z) > PlatformReach) continue;
			t.position = new Vector3 (t.position.x, top.y, t.position.z);
			player.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			// A resting player starts the frame at exactly the top, so it sinks by 0.1962 × 0.02 ≈
			// 0.0039 under gravity. It is put back on the platform with no message, because before
			// equals top.y.
			if (before > top.y) player.SendMessage ("OnCollisionEnter", new Collision (platform));
			return;
		}
	}

	public static PlayerJump Player { get { return GameObject.Find ("Player").GetComponent<PlayerJump> (); } }

	/// <summary>Presses the player, holds for the given time and releases.</summary>
	public static void Hold (float seconds) {
		// The component is taken once, so the press and the release go to the same PlayerJump.
		PlayerJump player = Player;
		player.OnPointerDown (null);
		Run (seconds);
		player.OnPointerUp (null);
	}

	public static void Click (string button) {
		// Finds the active object by name and calls its listeners in the order they were added.
		GameObject.Find (button).GetComponent<Button> ().onClick.Invoke ();
	}
}
