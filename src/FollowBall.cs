using UnityEngine;

/// <summary>
/// Keeps the camera at its starting offset from the Player.
/// </summary>
public class FollowBall : MonoBehaviour {

	private GameObject player;
	private Vector3 offset;

	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player");
		offset = transform.position - player.transform.position;
	}

	void LateUpdate () {
		transform.position = player.transform.position + offset;
	}
}
