// The start: plays each job of the scripts in the scenes that Scenes builds and prints what happens.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Console.WriteLine ("== Shop: character choice");
// Load destroys every object of the previous scene before building the shop. Run(0.1f) then steps
// five frames of 0.02 s, so each script's Start has run before the first click.
Scenes.Load (Scenes.Shop);
Scenes.Run (0.1f);
// Red is pressed twice, the second time after Blue, so the printout shows what a repeated choice
// does to the saved name and to the check marks.
foreach (string character in new[] { "Red", "Blue", "Red" }) {
	Scenes.Click (character + "Button");
	// Copies of the check prefab are named check(Clone), so counting that name gives the marks in
	// the scene. marks[0] is read below, so this line expects at least one mark.
	GameObject[] marks = Engine.objects.Where (o => o.name == "check(Clone)").ToArray ();
	Console.WriteLine ("Pressed " + character + ": background " + Camera.main.backgroundColor
		+ ", pyramid " + GameObject.Find ("Pyramid").GetComponent<Renderer> ().material.color
		+ ", test player " + GameObject.Find ("TestPlayer").GetComponent<Renderer> ().material
		+ " turned " + GameObject.Find ("TestPlayer").transform.eulerAngles
		+ ", saved " + PlayerPrefs.GetString ("PlayerPrefabName")
		+ ", marks " + marks.Length + " under " + marks[0].transform.parent.gameObject + " at " + marks[0].transform.position);
}

Console.WriteLine ("== Shop: volume and link buttons");
// Each press invokes the onClick that Scenes wires to ChangeSoundSetting, and the volume and
// sprite are printed after each of the six presses.
for (int press = 0; press < 6; press++) {
	Scenes.Click ("VolumeButton");
	Console.WriteLine ("Volume " + AudioListener.volume + ", sprite " + GameObject.Find ("VolumeButton").GetComponent<Image> ().sprite);
}
// The volume is put back to 1 before reloading, so any other value printed after the reload was
// set by the reloaded scene and not left over from the presses.
AudioListener.volume = 1f;
Scenes.Load (Scenes.Shop);
Scenes.Run (0.1f);
Console.WriteLine ("Reloaded with level " + PlayerPrefs.GetInt ("SoundSettings") + " stored: volume " + AudioListener.volume
	+ ", sprite " + GameObject.Find ("VolumeButton").GetComponent<Image> ().sprite);
Scenes.Click ("LinkButton");

Console.WriteLine ("== Game: a run with " + PlayerPrefs.GetString ("PlayerPrefabName"));
Scenes.Load (Scenes.Game);
PlayerJump.GameStarted = true; // the menu's Play
Scenes.Run (0.1f);
// Report reads through jump, so jump is taken again from Scenes.Player after every load or
// restart; Scenes.Player looks up the active object named Player.
PlayerJump jump = Scenes.Player;
Report ("Start");
jump.OnPointerDown (null);
// Report prints currentCharge after 25 frames with the pointer held down.
Scenes.Run (0.5f);
Report ("Held 0.5 s");
jump.OnPointerUp (null);
Report ("Released");
// 2.5 s is 125 frames, in which Scenes.Run lets Land stop the falling player on a platform it
// drops onto.
Scenes.Run (2.5f);
Report ("Landed");
// A press of three frames (0.06 s), then 200 frames (4 s); the lines below print the lose screen's
// Canvas and alpha and whether FollowBall is still enabled.
Scenes.Hold (0.06f);
Scenes.Run (4f);
Report ("Fell off");
Console.WriteLine ("LoseScreen shown " + GameObject.Find ("LoseScreen").GetComponent<Canvas> ().enabled
	+ " at alpha " + GameObject.Find ("LoseScreen").GetComponent<CanvasGroup> ().alpha
	+ ", score alpha " + GameObject.Find ("ScoreDisplay").GetComponent<CanvasGroup> ().alpha
	+ ", camera following " + Camera.main.GetComponent<FollowBall> ().enabled + " turned " + Camera.main.transform.eulerAngles
	+ ", counted deaths " + PlayerJump.deathCounter);
jump.RestartGame ();
Scenes.Run (0.1f);
jump = Scenes.Player;
Report ("Restarted");

Console.WriteLine ("== Game: double jump with Blue");
// BluePlayer is the prefab that Scenes builds with doubleJump set, so this stores the
// double-jumping character as the choice.
PlayerPrefs.SetString ("PlayerPrefabName", "BluePlayer");
jump.RestartGameWithMenu ();
Console.WriteLine ("Back to the menu: GameStarted " + PlayerJump.GameStarted);
PlayerJump.GameStarted = true;
Scenes.Run (0.1f);
jump = Scenes.Player;
// Each of the three presses holds for 10 frames and then runs 15 more, and Report prints the
// position and platforms after each press.
for (int press = 1; press <= 3; press++) {
	Scenes.Hold (0.2f);
	Scenes.Run (0.3f);
	Report ("Press " + press);
}

Console.WriteLine ("== Tutorial: a fall");
Scenes.Load (Scenes.Tutorial);
Scenes.Run (0.1f);
jump = Scenes.Player;
// This is the same fall as in the game run, but in a scene built with TutorialMode on.
Scenes.Hold (0.06f);
Scenes.Run (4f);
Report ("Fell");
Console.WriteLine ("Held still: kinematic " + jump.GetComponent<Rigidbody> ().isKinematic
	+ ", LoseScreen loaded " + GameObject.Find ("LoseScreen").GetComponent<FadeInFadeOut> ().Loaded
	+ ", score alpha " + GameObject.Find ("ScoreDisplay").GetComponent<CanvasGroup> ().alpha);

Console.WriteLine ("== Lucky spin");
// Application.platform is a plain field here, so it reads as Android through the load and the
// first spin and as LinuxPlayer afterwards.
Application.platform = RuntimePlatform.Android;
Scenes.Load (Scenes.LuckySpin);
Scenes.Run (0.5f);
Console.WriteLine ("Spin button alpha before the spin " + GameObject.Find ("SpinButton").GetComponent<Button> ().colors.normalColor.a);
Scenes.Click ("SpinButton");
// The spin is read after 155 frames (3.1 s).
Scenes.Run (3.1f);
Application.platform = RuntimePlatform.LinuxPlayer;
Spin ("Spun");
Scenes.Run (0.2f);
Console.WriteLine ("Digits flashing: alpha " + GameObject.Find ("Number1").GetComponent<Text> ().color.a);
// A second click comes right after the first and is read after the same 155 frames.
Scenes.Click ("SpinButton");
Scenes.Run (3.1f);
Spin ("Spin again at once");

// Prints gone when the player object is inactive. Platforms are listed by the z of each
// Platform(Clone), which are copies of the spawner's platform prefab, in scene order.
void Report (string what) {
	Console.WriteLine (what + ": player " + (jump.gameObject.activeSelf ? "at " + jump.transform.position : "gone")
		+ ", charge " + jump.currentCharge.ToString ("0.##") + ", score " + GameObject.Find ("ScoreDisplay").GetComponent<Text> ().text
		+ ", camera at " + Camera.main.transform.position + ", platforms at z "
		+ string.Join (" ", Engine.objects.Where (o => o.name == "Platform(Clone)").Select (o => o.transform.position.z)));
}

// Joins the two digit texts and adds the stored Points, the NumberRoll text and the SpinButton's
// normal alpha; Points reads 0 until something stores it.
void Spin (string what) {
	Console.WriteLine (what + ": digits " + GameObject.Find ("Number1").GetComponent<Text> ().text + GameObject.Find ("Number2").GetComponent<Text> ().text
		+ ", points " + PlayerPrefs.GetInt ("Points") + ", shown " + GameObject.Find ("NumberRoll").GetComponent<Text> ().text
		+ ", spin button alpha " + GameObject.Find ("SpinButton").GetComponent<Button> ().colors.normalColor.a);
}
