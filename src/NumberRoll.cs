/*
 * Runs a two-digit lucky spin. Spin starts it once the cooldown since the last stored spin has
 * passed. Update then shows a random first digit every frame until a timer runs out, locks that
 * digit, and does the same for the second. The two digits are joined into a point reward that is
 * added to the saved Points total. The spin time is stored so the next spin must wait, with the
 * cooldown length taken from TimeTillNextSpin.minTillNextSpin.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class NumberRoll : MonoBehaviour { //Fortunewheel

	public AudioClip numberChangeSound;
	public AudioClip rewardSound;
	public AudioClip buttonPressed;

    private bool SpinBegan = false;
    public Text number1;
    public Text number2;
    private int num1, num2;
    public double spinTimePerNumber = 1.5;
    /// <summary>
    /// Copy of the inspector value, taken in Start, used to refill spinTimePerNumber for each digit
    /// and for the next spin.
    /// </summary>
    private double p_spinTimePerNumber;
    /// <summary>
    /// False while the first digit rolls and true while the second does; it is reset after the
    /// reward so the next spin starts with the first digit.
    /// </summary>
    private bool num1done=false;
    // Use this for initialization
    void Start () {
        p_spinTimePerNumber = spinTimePerNumber;
	}
	
    private float rattleTimer=0;

	// Update is called once per frame
	void Update () {
        if (SpinBegan){
            spinTimePerNumber -= Time.deltaTime;
            if(spinTimePerNumber <= 0){
                if (!num1done){
                    // The digit shown last becomes the locked value, so the text must hold a
                    // number or int.Parse throws.
                    num1 = int.Parse(number1.text);
                    num1done = true;
                    spinTimePerNumber = p_spinTimePerNumber;
                }else{
                    num2 = int.Parse(number2.text);
                    SpinBegan = false;
                    spinTimePerNumber = p_spinTimePerNumber;
                    num1done = false;
                    // The digits are joined as text, not added: 3 and 7 give 37. Rolled digits run
                    // 1 to 5 and 0 to 9, because Range's int maximum is exclusive, so rewards run
                    // from 10 to 59.
                    int total = int.Parse(num1.ToString() + num2.ToString());
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + total);
                    GetComponent<Pointaddition>().ScoreUpdate(total);
                    GameObject.Find ("SoundPlayer").GetComponent<SoundPlayer> ().playSound (rewardSound);
                    // Saves the spin time in the current culture's format; Spin and UIFlash parse
                    // it back to apply the cooldown.
                    PlayerPrefs.SetString("LastSpinDate", DateTime.Now.ToString());

				if (Application.platform == RuntimePlatform.Android) {
					// Schedules a local reminder notification on Android; the iPhone branch does
					// nothing.
					LocalNotification.SendNotification (1, 10800, "Block Jump Lucky Spin", "Come spin for free gems!", new Color32 (255, 255, 255, 255), true, true, true, "Icon", LocalNotification.NotificationExecuteMode.Inexact);
				} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				}
                    
                    // Starts the flash effect on both digit labels to show the result.
                    number1.gameObject.GetComponent<UIFlash>().enabled = true;
                    number2.gameObject.GetComponent<UIFlash>().enabled = true;
                }
            }else{
                if (!num1done){
                    number1.text = UnityEngine.Random.Range(1, 6).ToString();
                    // Called every frame while rolling, but the click sound plays at most once per
                    // 0.08 seconds.
                    MakeRattleSound(0.08f);
                }else{
                    number2.text = UnityEngine.Random.Range(0, 10).ToString();
                    MakeRattleSound(0.08f);
                }
            }     
        }
	}

    /// <summary>
    /// Adds frame time to a timer that both digits share, plays the change sound once the interval
    /// is passed, then resets the timer.
    /// </summary>
    private void MakeRattleSound(float interval){

        rattleTimer += Time.deltaTime;
        if(rattleTimer > interval){
            GetComponent<AudioSource>().PlayOneShot(numberChangeSound);
            rattleTimer = 0;
        }
    }
    public void Spin(){

		GameObject.Find ("SoundPlayer").GetComponent<SoundPlayer> ().playSound (buttonPressed);

        // With no stored spin time the first spin is always allowed.
        if (PlayerPrefs.HasKey("LastSpinDate")){
            DateTime t = DateTime.Parse(PlayerPrefs.GetString("LastSpinDate"));
            // Compare gives zero or more once now is at or past the last spin plus the cooldown
            // minutes; before that a press only plays its click sound.
            int ok = DateTime.Compare(DateTime.Now, t.AddMinutes(TimeTillNextSpin.minTillNextSpin));
            if (ok >= 0){
                SpinBegan = true;
            }
        }else{
            SpinBegan = true;
        }
    }
}
