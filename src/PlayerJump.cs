/*
 * Drives the player's charge-and-jump loop. Pressing while the game has started begins a charge:
 * Update raises currentCharge at a fixed rate and tints the material toward a charged color while
 * the player is grounded. Releasing launches the rigidbody with a speed set by that charge and
 * resets the charge. Any collision counts as a landing, and touching a new platform object adds a
 * point. Start copies tuning from the player prefab named in PlayerPrefs. Falling below y = -20
 * ends the run: the tutorial freezes the body, while other scenes reset Randomize's spawn state
 * and deactivate the player.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class PlayerJump : MonoBehaviour {
	
	/// <summary>
	/// Static, so its value survives scene reloads; charging is ignored until it is true, and
	/// RestartGameWithMenu clears it.
	/// </summary>
	public static bool GameStarted = false;
	public bool TutorialMode;
	
	/// <summary>
	/// This is the launch speed: it starts at minCharge, grows while held, and drops back to
	/// minCharge on every release.
	/// </summary>
	public double currentCharge;
	private double minCharge;
	private double maxCharge;
	private double chargeSpeedIncrPerSec;
	private double spinMultiplier;
	private double chargeAnimationSpeed;
	public int screenShotCounter = 1;
	
	private 	ParticleSystem 	particleEffect;
	public static bool stopMovement;
	public bool	inAir = false;
	private bool 	beingHeld = false;
	private float spinSpeed = 0.2f;
	private Color originalColor;
	private Color chargedColor;
	private PlayerProperties pp;
	private float timer = 0f;
	/// <summary>
	/// Static, counted across reloads, but only for runs that scored more than 3.
	/// </summary>
	public static int deathCounter = 0;
	
	/// <summary>
	/// Counts jumps since the last collision and gates the double jump.
	/// </summary>
	private int jumps = 0;
	private bool doubleJumpActive = false;
	
	private float dechargeTimer = 0f;
	/// <summary>
	/// Remembers the last object hit, so landing on the same platform again adds no point.
	/// </summary>
	private GameObject lastPlatform;
	// Use this for initialization
	void Start () {
		
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			PlayerPrefs.SetInt("Points", 1290);
		}
		
		if (TutorialMode) GameStarted = true;
		
		transform.Rotate(new Vector3(0,0,180f)); 
		// The material is named after the prefab with "Player" removed, so the prefab "PlayerRed"
		// loads "Materials/Red".
		GetComponent<Renderer>().material = Resources.Load("Materials/" + PlayerPrefs.GetString("PlayerPrefabName").Replace("Player", string.Empty)) as Material;
		
		GameObject o = Resources.Load(PlayerPrefs.GetString("PlayerPrefabName")) as GameObject;
		pp = o.GetComponent<PlayerProperties>();
		
		if (pp.jumpEffect) particleEffect = pp.jumpEffect;
		spinMultiplier = pp.spinMultiplier;
		doubleJumpActive = pp.doubleJump;
		originalColor = GetComponent<Renderer>().material.color;
	  
		if (pp.randomChargedColor) {
			chargedColor = randomColor();
			print("RandomChargedColor");
		}
		else chargedColor = pp.chargedColor;
		
		currentCharge = minCharge = pp.minCharge;
		maxCharge = pp.maxCharge;
		chargeSpeedIncrPerSec = pp.chargeSpeedIncrPerSec;

		// It equals 2.2 divided by the seconds needed to charge fully: with min 10, max 20 and
		// rate 5, that is 2 s, giving 1.1. Update overwrites it while the button is held.
		chargeAnimationSpeed = 2.2 / ((maxCharge - minCharge) / chargeSpeedIncrPerSec);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		AudioListener.pause = false;
		
		Camera.main.GetComponent<AudioListener>().enabled = true;
		
		// Charging needs both a held pointer and a grounded player, so holding in the air builds
		// no charge.
		if (beingHeld && !inAir) {
			timer += Time.deltaTime;
			chargeAnimationSpeed = timer * 0.07;
			
			// The lerp factor grows by 0.07 per second held, so the tint speeds up over time and
			// reaches the full color at once after about 14.3 s.
			GetComponent<Renderer>().material.color = Color.Lerp(GetComponent<Renderer>().material.color, chargedColor, (float)chargeAnimationSpeed);
			
			// The check comes before the add, so the charge can pass maxCharge by up to one
			// frame's increment.
			if (currentCharge <= maxCharge) 
				currentCharge += chargeSpeedIncrPerSec * Time.deltaTime;
		} 	
		
		if (transform.position.y < -20) {
			if (SceneManager.GetActiveScene().name == "Tutorial") {
				GetComponent<Rigidbody>().isKinematic = true;
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				
				if (!GameObject.Find("LoseScreen").GetComponent<FadeInFadeOut>().Loaded) {
				GameObject.Find("LoseScreen").GetComponent<FadeInFadeOut>().Load();
				}
				GameObject.Find("ScoreDisplay").GetComponent<FadeInFadeOut>().FadeOut();
			}
			else {
				Heyzap.HZBannerAd.Hide();
				
				Debug.Log("Died");
				GameObject.Find("SoundPlayer").GetComponent<SoundPlayer>().playSound(Resources.Load("Sounds/Lose") as AudioClip);
				
				GameObject.Find("ScoreDisplay").GetComponent<FadeInFadeOut>().FadeOut();
				Camera.main.GetComponent<FollowBall>().enabled = false;
				Camera.main.transform.eulerAngles = new Vector3(140f, 0f, 0f);
				GameObject.Find("LoseScreen").GetComponent<FadeInFadeOut>().Load();
				Randomize.Reset();
				
				// Only runs scoring more than 3 count toward the ad cadence.
				if (Randomize.currentScore > 3) {
					deathCounter ++;				
				}
			
				// The ad shows at counts 8, 16, 24, and so on.
				if (deathCounter > 0 && deathCounter % 8 == 0) {
					print ("showing ad");
					Heyzap.HZInterstitialAd.Show();
				}
				// Deactivating stops this Update, so death handling runs once; Randomize also
				// stops spawning platforms.
				gameObject.SetActive(false);
			}
		}
	}
	
	public void Jump() {
		if (!inAir) {
			jumps ++; //First Jump
			
			// The volume scales linearly from 30% at minCharge to 90% at maxCharge; a charge
			// halfway between gives 60%.
			float volumePercent = 30f + 60f * ((float) currentCharge - (float) minCharge) / ((float) maxCharge - (float) minCharge);
			GameObject.Find("SoundPlayer").GetComponent<SoundPlayer>().playSound(Resources.Load("Sounds/Jump") as AudioClip, volumePercent/100f);
			
			inAir = true;
			// The forward speed is half the upward speed.
			GetComponent<Rigidbody>().velocity = new Vector3(0, (float) currentCharge, (float) currentCharge / 2f);
			
			// Characters with a spin multiplier above 1 get a fixed spin on x and z and a scaled
			// random spin on y.
			if (spinMultiplier > 1) {
				GetComponent<Rigidbody>().angularVelocity = new Vector3((float) spinMultiplier, Random.Range(-5f, 5f) * (float) spinMultiplier, 
					(float) spinMultiplier);
			} else {
			
				GetComponent<Rigidbody>().angularVelocity = new Vector3(Random.Range(-spinSpeed, spinSpeed), Random.Range(-5f, 5f), Random.Range(-spinSpeed, spinSpeed));
			}
			
			
		} else if (doubleJumpActive && (jumps == 0 || jumps == 1)) {
			// A ground jump leaves jumps at 1, so this allows one extra jump before landing resets
			// the count. Because charging needs !inAir, currentCharge is still minCharge here, so
			// the volume is 40%.
			jumps ++; //Second Jump
			
			float volumePercent = 40f + 60f * ((float) currentCharge - (float) minCharge) / ((float) maxCharge - (float) minCharge);
			GameObject.Find("SoundPlayer").GetComponent<SoundPlayer>().playSound(Resources.Load("Sounds/Jump") as AudioClip, volumePercent/100f);
			
			inAir = true;
			GetComponent<Rigidbody>().velocity = new Vector3(0f, (float) currentCharge, (float) currentCharge / 2f);
				
			GetComponent<Rigidbody>().angularVelocity = new Vector3(Random.Range(-spinSpeed, spinSpeed), Random.Range(-5f, 5f), Random.Range(-spinSpeed, spinSpeed));
		}
		
	}
	
	void OnCollisionEnter (Collision col) {
		if (col.gameObject != lastPlatform) {
			lastPlatform = col.gameObject;
			Randomize.currentScore ++;
			GameObject.Find("ScoreDisplay").GetComponent<Text>().text = Randomize.currentScore.ToString();
		}
		if (particleEffect) {
			ParticleSystem o = Instantiate(particleEffect, transform.position, Quaternion.identity);
			Destroy(o.gameObject, 2f);
		}
		// Any collision, including one that scores nothing, makes the player grounded again.
		inAir = false;
		jumps = 0;
		
	}
	
	public void RestartGame() {
		
		// This reloads the current scene but leaves GameStarted as it is, so play resumes right
		// away.
		GameObject.Find("Main Camera").GetComponent<FollowBall>().enabled = true;
		GameObject.Find("LoseScreen").GetComponent<Canvas>().enabled = false;
		GameObject.Find("PauseScreen").GetComponent<Canvas>().enabled = false;
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	
	public void RestartGameWithMenu() {
		
		// GameStarted is cleared below, so the reloaded scene waits for a new start.
		gameObject.SetActive(false);
		Randomize.Reset();
		GameObject.Find("Main Camera").GetComponent<FollowBall>().enabled = true;
		GameObject.Find("LoseScreen").GetComponent<Canvas>().enabled = false;
		GameObject.Find("PauseScreen").GetComponent<Canvas>().enabled = false;
		GameStarted = false;
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	
	public void OnPointerDown (BaseEventData data) {
		// The timer resets on every press, even before the game starts.
		timer = 0f;
		Debug.Log("PointerDown");
		if (GameStarted)  {
			beingHeld = true;
		    Debug.Log("PointerDown");
		}				
	}
	
	public void OnPointerUp(BaseEventData data) {
		// The player is detached from any parent so the launch moves it freely.
		transform.parent = null;
		beingHeld = false;
		
		// No jump happens while the pause canvas is shown, but the charge is still reset below.
		if (!GameObject.Find("PauseScreen").GetComponent<Canvas>().enabled)
		Jump ();
		
		currentCharge = minCharge;
		
		// The prefab is reloaded so that random-color characters pick a fresh charged color on
		// each release.
		GameObject o = Resources.Load(PlayerPrefs.GetString("PlayerPrefabName")) as GameObject;
		pp = o.GetComponent<PlayerProperties>();
		
		if (pp.randomChargedColor) 
			chargedColor = randomColor();
		
		dechargeTimer = 0f;
		StartCoroutine(Decharge());
	}
	
	public Color32 randomColor () {
		// There are seven colors; the integer Random.Range excludes its upper bound, so the index
		// runs from 0 to 6.
		Color[] colors = new Color[] {Color.black, Color.blue, Color.cyan, Color.green, Color.yellow, Color.red, Color.magenta};
		
		return colors[Random.Range(0, colors.Length)];
	}
	
	IEnumerator Decharge () {
		// For about 0.3 s, each frame moves the color 40% of the way back toward the original.
		while (dechargeTimer < 0.3f) {
			dechargeTimer += Time.deltaTime;
			
			GetComponent<Renderer>().material.color = Color.Lerp(GetComponent<Renderer>().material.color, originalColor, 0.4f);
			
			yield return null;

		}

		yield return null;		

	}
}
