/*
 * Plays one-shot clips through its AudioSource and keeps that source's volume equal to the global
 * listener volume, checked every frame.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		GetComponent<AudioSource> ().volume = AudioListener.volume;
	}

    void Update(){
        // Copies the value only when it differs, so a changed sound setting reaches this source.
        if (GetComponent<AudioSource>().volume != AudioListener.volume){
            GetComponent<AudioSource>().volume = AudioListener.volume;
        }
    }

	public void playSound(AudioClip clip){
		GetComponent<AudioSource>().PlayOneShot (clip);
	}

	public void playSound(AudioClip clip, float volume){
		GetComponent<AudioSource>().PlayOneShot (clip, volume);
	}
}
