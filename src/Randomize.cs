/*
 * Spawns platforms ahead of the active player along z. The first platform is placed at y = 0, 6
 * units ahead; after that, a new one appears whenever the last platform is 25 units or less ahead.
 * Static fields share the spawn state and score with PlayerJump, and Reset clears the spawn state
 * so the next active Update rebuilds the first platform.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Randomize : MonoBehaviour {
	public enum playModes {
		Normal,
		Elevator
	}
	
	

	GameObject player;
	public GameObject StaticPlatform;
    public static ArrayList platforms = new ArrayList();

	public static int gameCount = 0;
	public static int PlatformCount = 0;
	public static float LastPlatDistFrmStart = 0f;
	public static bool firstPlatCreated = false;
	public static int currentScore = 0;
	public static Randomize.playModes PlayMode = Randomize.playModes.Normal;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		// The score is cleared here, not in Reset.
		currentScore = 0;
		
	}
	
	// Update is called once per frame
	void Update () {

		if (player.activeSelf) {
			
			if (!firstPlatCreated) {
				PlatformCount ++;
				// Subtracting the player's y places the platform at ground level.
				GameObject newPlat = Instantiate(StaticPlatform, player.transform.position + new Vector3(0f, -player.transform.position.y,
																													6f), Quaternion.identity);
				LastPlatDistFrmStart = newPlat.transform.position.z;
				firstPlatCreated = true;
			} else if (LastPlatDistFrmStart - player.transform.position.z <= 25) {
				CreateNewPlatform();
			}
		}	
	
	}
	
	void CreateNewPlatform() {
			PlatformCount ++;
			
			// Integers 12 to 21 times 0.5 give gaps of 6.0 to 10.5 units in steps of 0.5.
			float rand = UnityEngine.Random.Range(12, 22) * 0.5f;
			LastPlatDistFrmStart += rand;
			
			Instantiate(StaticPlatform, new Vector3(0, 0, LastPlatDistFrmStart), Quaternion.identity);
	}
	
	public static void Reset() {
		
		PlatformCount = 0;
		LastPlatDistFrmStart = 0f;
		firstPlatCreated = false;
		
	}
}
