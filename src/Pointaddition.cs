using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the points total from PlayerPrefs on this object's Text once a spin has added to it.
/// </summary>
public class Pointaddition : MonoBehaviour {

	public void ScoreUpdate (int added) {
		GetComponent<Text> ().text = PlayerPrefs.GetInt ("Points").ToString ();
	}
}
