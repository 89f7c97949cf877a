/*
 * Steps a sound button through four volume levels. Each level sets the global AudioListener volume
 * and the button's sprite, and the choice is saved in PlayerPrefs. Start restores the saved level,
 * and ChangeSoundSetting moves it High, Medium, Low, Mute and back to High.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;

public class SoundButtonScript : MonoBehaviour {

    public Sprite VolHi;
    public Sprite VolMe;
    public Sprite VolLo;
    public Sprite VolMute;

    /// <summary>
    /// Static, so every instance shares one current level.
    /// </summary>
    private static soundStates p_soundSetting;
    public soundStates SoundSetting{
        get { return p_soundSetting; }
        set { p_soundSetting = value;

            // Saved as the enum's integer, 0 to 3, which the switch in Start maps back.
            PlayerPrefs.SetInt("SoundSettings", (int)value);
            Debug.Log("Set: " + PlayerPrefs.GetInt("SoundSettings"));
            switch (value){
                case soundStates.High:
                    AudioListener.volume = 1f;
                    GetComponent<Image>().sprite = VolHi;
                    break;
                case soundStates.Medium:
                    AudioListener.volume = 0.6f;
                    GetComponent<Image>().sprite = VolMe;
                    break;
                case soundStates.Low:
                    AudioListener.volume = 0.3f;
                    GetComponent<Image>().sprite = VolLo;
                    break;
                case soundStates.Mute:
                    AudioListener.volume = 0f;
                    GetComponent<Image>().sprite = VolMute;
                    break;
            }
        }
    }

	// Use this for initialization
	void Start () {
        Debug.Log("Load: " + PlayerPrefs.GetInt("SoundSettings"));
        // On first launch High is saved as 0 and written straight to the field, skipping the
        // setter, so the volume and sprite keep their existing values.
        if (!PlayerPrefs.HasKey("SoundSettings")){
            Debug.Log("New Setting");
            PlayerPrefs.SetInt("SoundSettings", 0);
            p_soundSetting = soundStates.High;
        }else{
            Debug.Log("About to Load");
            // A saved number outside 0 to 3 matches no case and leaves the shared level unchanged.
            switch (PlayerPrefs.GetInt("SoundSettings")){
                case 0:
                    SoundSetting = soundStates.High;
                    break;
                case 1:
                    SoundSetting = soundStates.Medium;
                    break;
                case 2:
                    SoundSetting = soundStates.Low;
                    break;
                case 3:
                    SoundSetting = soundStates.Mute;
                    break;
            }
        }
	}

    public void ChangeSoundSetting(){
        // Wraps after Mute: Low (2) goes to 3, Mute (3) goes to 0, High.
        int newState = (int)SoundSetting + 1 > 3 ? 0 : (int)SoundSetting + 1;
       
        SoundSetting = (soundStates)newState;
    }

    /// <summary>
    /// The member order fixes the saved integers, so reordering would change what stored values
    /// mean.
    /// </summary>
    public enum soundStates{
        High,
        Medium,
        Low,
        Mute
    }
}
