/*
 * Passes the given URL to Application.OpenURL, so an instance can open links.
 */
using UnityEngine;

public class URLOpen : MonoBehaviour {

	public void OpenURL(string url){
		Application.OpenURL(url);
	}
}
