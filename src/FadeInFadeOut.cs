using UnityEngine;

/// <summary>
/// Fades the CanvasGroup on this object in with Load and out with FadeOut.
/// </summary>
public class FadeInFadeOut : MonoBehaviour {

	public bool Loaded = false;
	public float speed = 2f;
	private float targetAlpha = -1f;

	public void Load () {
		Loaded = true;
		if (GetComponent<Canvas> ()) GetComponent<Canvas> ().enabled = true;
		targetAlpha = 1f;
	}

	public void FadeOut () {
		targetAlpha = 0f;
	}

	// Update is called once per frame
	void Update () {
		// Nothing moves until Load or FadeOut gives a target.
		CanvasGroup group = GetComponent<CanvasGroup> ();
		if (targetAlpha < 0f || !group) return;
		group.alpha = Mathf.MoveTowards (group.alpha, targetAlpha, speed * Time.deltaTime);
	}
}
