/*
 * Tests drive a simulated engine through Scenes helpers (load, run for a stretch of time, click,
 * hold) and then inspect scene objects, PlayerPrefs and console output. The constructor resets the
 * shared statics before each test, so no test depends on another's leftovers. Output captures what
 * the game writes to the console, which the tests use to check sounds, ads, notifications and
 * opened URLs. StartRun, Drop and StartSpin bundle the setup steps that several tests repeat.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's statics (the scene, PlayerPrefs, PlayerJump.GameStarted, Randomize) are shared.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so this constructor resets saved prefs, the start
	/// flag, the death count, the volume and the platform before every test.
	/// </summary>
	public JobTests () {
		PlayerPrefs.DeleteAll ();
		PlayerJump.GameStarted = false;
		PlayerJump.deathCounter = 0;
		AudioListener.volume = 1f;
		// Linux is the default so that only the spin test, which switches to Android, expects the
		// notification line.
		Application.platform = RuntimePlatform.LinuxPlayer;
	}

	/// <summary>
	/// Swaps Console.Out for a StringWriter while the action runs and returns everything the action
	/// wrote.
	/// </summary>
	static string Output (Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			// Restoring in finally keeps later tests writing to the real console even when an
			// assertion inside the action throws.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	static T Find<T> (string name) { return GameObject.Find (name).GetComponent<T> (); }

	/// <summary>
	/// The character is saved under PlayerPrefabName before the scene loads, so the scene spawns
	/// that prefab; the short run lets it settle before Scenes.Player is read.
	/// </summary>
	static PlayerJump StartRun (string character, int scene) {
		PlayerPrefs.SetString ("PlayerPrefabName", character);
		Scenes.Load (scene);
		Scenes.Run (0.1f);
		return Scenes.Player;
	}

	static void Drop (PlayerJump player) {
		// A y of -21 is below the platforms; the tutorial test expects the player to be held at
		// exactly this height.
		player.transform.position = new Vector3 (0f, -21f, 0f);
		Scenes.Run (0.1f);
	}

	[Fact]
	public void ShopPressesLeaveOneMarkOnTheLastButtonAndSaveItsCharacter () {
		Scenes.Load (Scenes.Shop);
		Scenes.Run (0.1f);
		Scenes.Click ("RedButton");
		Scenes.Click ("BlueButton");

		// Two presses must leave a single check mark, placed on the last button pressed.
		GameObject mark = Assert.Single (Engine.objects, o => o.name == "check(Clone)");
		Assert.Equal ("Panel", mark.transform.parent.gameObject.name);
		Assert.Equal (GameObject.Find ("BlueButton").transform.position, mark.transform.position);
		Assert.Equal ("BluePlayer", PlayerPrefs.GetString ("PlayerPrefabName"));
		GameObject blue = (GameObject) Resources.Load ("BluePlayer");
		Assert.Equal (blue.GetComponent<PlayerProperties> ().backGroundColor, Camera.main.backgroundColor);
		Assert.Equal (blue.GetComponent<PlayerProperties> ().platformColor, Find<Renderer> ("Pyramid").material.color);
		Assert.Equal (Color.blue, Find<Renderer> ("TestPlayer").material.color);
		Assert.Equal (blue.transform.rotation, GameObject.Find ("TestPlayer").transform.rotation);
	}

	[Fact]
	public void RunChargesJumpsAndScoresOnTheFirstPlatform () {
		PlayerJump player = StartRun ("RedPlayer", Scenes.Game);
		PlayerJump.GameStarted = true;
		// Platform z positions in scene order: the first at 6, each later gap between 6 and 10.5,
		// and the last beyond 25.
		float[] platforms = Engine.objects.Where (o => o.name == "Platform(Clone)").Select (o => o.transform.position.z).ToArray ();
		Assert.Equal (6f, platforms[0]);
		Assert.All (platforms.Zip (platforms.Skip (1), (a, b) => b - a), gap => Assert.InRange (gap, 6f, 10.5f));
		Assert.True (platforms.Last () > 25f);

		// GameStarted is set first because a hold before the start does not charge, as the next
		// test checks.
		player.OnPointerDown (null);
		Scenes.Run (0.5f);
		// The charge rises from its resting 5 to 7.5 over 0.5 of run time, and the player's colour
		// moves away from red while charging.
		Assert.Equal (7.5, player.currentCharge, 3);
		Assert.NotEqual (Color.red, player.GetComponent<Renderer> ().material.color);
		Assert.Contains ("Sound: Jump at 0.45", Output (() => player.OnPointerUp (null)));
		// Releasing plays the jump sound, resets the charge to 5 and puts the player in the air.
		Assert.Equal (5, player.currentCharge);
		Assert.True (player.inAir);
		Scenes.Run (2.5f);

		Assert.False (player.inAir);
		Assert.InRange (player.transform.position.z, 6f - Scenes.PlatformReach, 6f + Scenes.PlatformReach);
		Assert.Equal (1, Randomize.currentScore);
		Assert.Equal ("1", Find<Text> ("ScoreDisplay").text);
		// Landing again on the platform that already scored must leave the score at 1.
		player.gameObject.SendMessage ("OnCollisionEnter", new Collision (Engine.objects.First (o => o.name == "Platform(Clone)")));
		Assert.Equal (1, Randomize.currentScore);
		// The camera follows at a fixed offset of 5 up and 10 back from the player.
		Assert.Equal (new Vector3 (0f, 5f, -10f), Camera.main.transform.position - player.transform.position);
		Assert.InRange (player.GetComponent<Renderer> ().material.color.g, 0f, 0.01f);
	}

	[Fact]
	public void HoldingBeforeTheGameStartsDoesNotCharge () {
		PlayerJump player = StartRun ("RedPlayer", Scenes.Game);
		player.OnPointerDown (null);
		Scenes.Run (0.5f);
		Assert.Equal (5, player.currentCharge);
	}

	[Theory]
	[InlineData ("RedPlayer", false)]
	[InlineData ("BluePlayer", true)]
	public void OnlyDoubleJumpCharactersJumpAgainInTheAirAndOnlyOnce (string character, bool doubleJump) {
		PlayerJump player = StartRun (character, Scenes.Game);
		PlayerJump.GameStarted = true;
		Rigidbody body = player.GetComponent<Rigidbody> ();
		// The first hold jumps from the ground and the second comes 0.3 later in the air; only a
		// double-jump character gets back an upward velocity of 5.
		Scenes.Hold (0.2f);
		Scenes.Run (0.3f);
		Scenes.Hold (0f);
		Assert.Equal (doubleJump, body.velocity.y == 5f);
		// A third hold must not jump again, so the velocity stays under 5.
		Scenes.Run (0.1f);
		Scenes.Hold (0f);
		Assert.True (body.velocity.y < 5f);
	}

	[Fact]
	public void FallingOffEndsTheRunAndEveryEighthCountedDeathShowsAnAd () {
		PlayerJump player = StartRun ("RedPlayer", Scenes.Game);
		// Starting at 7 puts the next counted death on the eighth.
		PlayerJump.deathCounter = 7;
		// A score of 3 leaves the counter at 7 with no ad, while the second run's score of 4
		// raises it to 8 and shows the interstitial.
		Randomize.currentScore = 3;
		string died = Output (() => Drop (player));
		Assert.Contains ("Died", died);
		Assert.Contains ("Sound: Lose", died);
		Assert.DoesNotContain ("interstitial", died);
		Assert.Equal (7, PlayerJump.deathCounter);
		Assert.False (player.gameObject.activeSelf);
		Assert.False (Randomize.firstPlatCreated);
		Assert.True (Find<FadeInFadeOut> ("LoseScreen").Loaded);
		Assert.True (Find<Canvas> ("LoseScreen").enabled);
		Assert.False (Camera.main.GetComponent<FollowBall> ().enabled);
		// On death the camera stops following and turns to 140 degrees about x.
		Assert.Equal (new Vector3 (140f, 0f, 0f), Camera.main.transform.eulerAngles);
		Scenes.Run (1f);
		Assert.Equal (1f, Find<CanvasGroup> ("LoseScreen").alpha);
		Assert.Equal (0f, Find<CanvasGroup> ("ScoreDisplay").alpha);

		player = StartRun ("RedPlayer", Scenes.Game);
		Randomize.currentScore = 4;
		Assert.Contains ("Ad: interstitial shown", Output (() => Drop (player)));
		Assert.Equal (8, PlayerJump.deathCounter);
	}

	[Fact]
	public void TutorialFallHoldsThePlayerAndShowsTheLoseScreen () {
		PlayerJump player = StartRun ("RedPlayer", Scenes.Tutorial);
		// Even with a score of 8 a tutorial fall is not a death: the player stays active, is made
		// kinematic at -21, and the counter stays 0.
		Randomize.currentScore = 8;
		Assert.DoesNotContain ("Died", Output (() => Drop (player)));
		Assert.True (player.gameObject.activeSelf);
		Assert.True (player.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (-21f, player.transform.position.y);
		Assert.True (Find<FadeInFadeOut> ("LoseScreen").Loaded);
		Assert.Equal (0, PlayerJump.deathCounter);
	}

	[Fact]
	public void RestartsBuildAFreshScene () {
		PlayerJump player = StartRun ("RedPlayer", Scenes.Game);
		PlayerJump.GameStarted = true;
		Drop (player);
		// Restarting replaces the player object, so the fresh one is read from Scenes.Player
		// again.
		player.RestartGame ();
		Scenes.Run (0.1f);
		PlayerJump fresh = Scenes.Player;
		Assert.NotSame (player, fresh);
		Assert.Equal (Vector3.zero, fresh.transform.position);
		Assert.True (Camera.main.GetComponent<FollowBall> ().enabled);
		Assert.False (Find<Canvas> ("LoseScreen").enabled);
		Assert.Equal (0, Randomize.currentScore);
		Assert.Equal (6f, Engine.objects.First (o => o.name == "Platform(Clone)").transform.position.z);
		// A plain restart keeps GameStarted true, while RestartGameWithMenu clears it.
		Assert.True (PlayerJump.GameStarted);

		fresh.RestartGameWithMenu ();
		Assert.False (PlayerJump.GameStarted);
		Assert.True (Scenes.Player.gameObject.activeSelf);
	}

	static NumberRoll StartSpin () {
		Scenes.Load (Scenes.LuckySpin);
		Scenes.Run (0.1f);
		Scenes.Click ("SpinButton");
		// The run after the click must be long enough for the spin to finish before the digits are
		// read.
		Scenes.Run (3.1f);
		return Find<NumberRoll> ("NumberRoll");
	}

	[Fact]
	public void SpinAwardsTheJoinedDigitsAndShowsTheTotal () {
		PlayerPrefs.SetInt ("Points", 100);
		Application.platform = RuntimePlatform.Android;
		string output = Output (() => StartSpin ());
		// The two digit texts are joined, so "3" and "7" make an award of 37, added to the 100
		// points already saved.
		int award = int.Parse (Find<Text> ("Number1").text + Find<Text> ("Number2").text);
		Assert.InRange (award, 10, 59);
		Assert.Equal (100 + award, PlayerPrefs.GetInt ("Points"));
		Assert.Equal ((100 + award).ToString (), Find<Text> ("NumberRoll").text);
		Assert.True (PlayerPrefs.HasKey ("LastSpinDate"));
		Assert.True (Find<UIFlash> ("Number1").enabled && Find<UIFlash> ("Number2").enabled);
		// 10800 s is 180 minutes, the same cooldown the next test brackets with 179 and 181
		// minutes.
		Assert.Contains ("Notification 1 due in 10800 s", output);
	}

	[Fact]
	public void SpinIsRefusedInsideTheCooldownAndRunsAfterIt () {
		// At 179 minutes the spin is refused: the digit stays "0" and no points are added.
		PlayerPrefs.SetString ("LastSpinDate", DateTime.Now.AddMinutes (-179).ToString ());
		StartSpin ();
		Assert.Equal ("0", Find<Text> ("Number1").text);
		Assert.Equal (0, PlayerPrefs.GetInt ("Points"));

		PlayerPrefs.SetString ("LastSpinDate", DateTime.Now.AddMinutes (-181).ToString ());
		StartSpin ();
		Assert.InRange (PlayerPrefs.GetInt ("Points"), 10, 59);
	}

	[Fact]
	public void FlashStopsAfterItsIterationsAndWaitsForTheLuckySpin () {
		Scenes.Load (Scenes.LuckySpin);
		Find<UIFlash> ("Number1").enabled = true;
		// Only Number2 is set to remove itself after its iterations, so Number1 should stop
		// flashing but remain.
		Find<UIFlash> ("Number2").destroyAfterIterations = true;
		Find<UIFlash> ("Number2").enabled = true;
		Scenes.Run (0.3f);
		Assert.True (Find<Text> ("Number1").color.a < 1f);
		Assert.True (Find<Button> ("SpinButton").colors.normalColor.a < 1f);
		Scenes.Run (2f);
		float alpha = Find<Text> ("Number1").color.a;
		Scenes.Run (0.3f);
		Assert.False (Find<UIFlash> ("Number1").fadeFlash);
		// Once the iterations end, Number1's alpha no longer changes between runs.
		Assert.Equal (alpha, Find<Text> ("Number1").color.a);
		Assert.Null (GameObject.Find ("Number2"));

		// With a spin date just saved, the spin button's normal colour must return to full alpha.
		PlayerPrefs.SetString ("LastSpinDate", DateTime.Now.ToString ());
		Scenes.Run (0.3f);
		Assert.Equal (1f, Find<Button> ("SpinButton").colors.normalColor.a);
	}

	[Fact]
	public void VolumeButtonCyclesIsRestoredInANewSceneAndTheSoundPlayerFollows () {
		Scenes.Load (Scenes.Shop);
		Scenes.Run (0.1f);
		// Each click steps the volume one level, from 1 to 0.6, 0.3, 0 and back to 1, with the
		// sprite matching each level.
		foreach (var level in new[] { (0.6f, "VolMe"), (0.3f, "VolLo"), (0f, "VolMute"), (1f, "VolHi"), (0.6f, "VolMe"), (0.3f, "VolLo") }) {
			Scenes.Click ("VolumeButton");
			Assert.Equal (level, (AudioListener.volume, Find<Image> ("VolumeButton").sprite.name));
		}
		// Ending on 0.3 leaves 2 saved under SoundSettings.
		Assert.Equal (2, PlayerPrefs.GetInt ("SoundSettings"));

		// Setting the volume back to 1 before reloading shows the 0.3 comes from the saved
		// setting.
		AudioListener.volume = 1f;
		Scenes.Load (Scenes.Shop);
		Scenes.Run (0.1f);
		Assert.Equal (0.3f, AudioListener.volume);
		Assert.Equal ("VolLo", Find<Image> ("VolumeButton").sprite.name);

		Scenes.Load (Scenes.LuckySpin);
		Scenes.Run (0.1f);
		Assert.Equal (0.3f, Find<AudioSource> ("SoundPlayer").volume);
		// The sound player's volume follows later changes of the listener volume, not only the
		// value at load.
		AudioListener.volume = 0.6f;
		Scenes.Run (0.1f);
		Assert.Equal (0.6f, Find<AudioSource> ("SoundPlayer").volume);
	}

	[Fact]
	public void LinkButtonOpensItsUrl () {
		Scenes.Load (Scenes.Shop);
		Scenes.Run (0.1f);
		Assert.Contains ("Open URL: https://example.com/more-games", Output (() => Scenes.Click ("LinkButton")));
	}
}
