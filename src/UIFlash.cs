/*
 * Makes a Text or a Button flash by fading its alpha out and back in. Start finds which component
 * is present. Update waits delay seconds, then moves alpha by speed per second, turns at 0 and 1,
 * and counts each full cycle. After iterations cycles the flashing stops, or the object is
 * destroyed if destroyAfterIterations is set. With OnlyWhenLuckySpinTime on, a stored spin time
 * whose cooldown has not run out holds the element fully opaque.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class UIFlash : MonoBehaviour {

    /// <summary>
    /// Flashing begins with a fade out; the two flags swap at each turning point.
    /// </summary>
    private bool fadingOut = true;
    private bool fadingIn;

    public bool OnlyWhenLuckySpinTime;

	public bool fadeFlash;
	private bool isText = false;
	private Text text;
	private bool isButton = false;
	private Button button;
    public float speed = 1F;
    public float delay = 0F;
	/// <summary>
	/// Zero means flash without end; a positive value caps the number of full out-and-in cycles
	/// counted in counter.
	/// </summary>
	public int iterations = 0;
	private int counter = 0;
	public bool destroyAfterIterations = false;
    /// <summary>
    /// Never reset, so the delay applies only once, counted from the first Update.
    /// </summary>
    private float timer;
    // Use this for initialization
    void Start () 
	{
		// If an object has both components, the Text branch wins in Update because of the else-if.
		if(gameObject.GetComponent<Text>())
		{
			isText = true;
			text = gameObject.GetComponent<Text>();
		}
		if(gameObject.GetComponent<Button>())
		{
			isButton = true;
			button = gameObject.GetComponent<Button>();
		}
	}
	
	// Update is called once per frame
	void Update () {

        timer += Time.deltaTime;
        if (timer < delay) {
            return;
        }

		// Flashing stops here once the limit is reached, and counter only rises at full alpha, so
		// the element stays opaque. Destroy takes effect at the end of the frame, so the rest of
		// Update still runs.
		if(iterations > 0 && counter >= iterations)
		{
			fadeFlash = false;
			if(destroyAfterIterations == true)
			{
				Destroy(gameObject);
			}
		}

        if (OnlyWhenLuckySpinTime){
            if (PlayerPrefs.HasKey("LastSpinDate"))
            {
                // Same cooldown check as NumberRoll.Spin. While it is still running, direction and
                // alpha are reset, so flashing restarts from opaque once a spin is available. With
                // no stored date the element flashes.
                DateTime t = DateTime.Parse(PlayerPrefs.GetString("LastSpinDate"));
                int ok = DateTime.Compare(DateTime.Now, t.AddMinutes(TimeTillNextSpin.minTillNextSpin));
                if (ok < 0)
                {
                    fadingOut = true;
                    fadingIn = false;
                    if (isText)
                    {
                        Color c = text.color;
                        c.a = 1;
                        text.color = c;
                    }
                    // ColorBlock is a struct, so the copy is edited and assigned back for the
                    // change to take effect.
                    if (isButton){
                        Color c = button.colors.normalColor;
                        c.a = 1;
                        ColorBlock bc = button.colors;
                        bc.normalColor = c;
                        button.colors = bc;
                    }
                    return;
                }
            }
        }

        if (isText){
            if (fadeFlash){
                Color tempColor = text.color;
                if (fadingOut){
                    // Alpha falls by speed times frame time, so at speed 1 a full fade takes about
                    // one second, and it may drop below 0 by one step.
                    if (tempColor.a > 0.0F){
                        tempColor.a = tempColor.a - (speed * Time.deltaTime);
                    }else if(tempColor.a < 1.0F){
                        fadingIn = true;
                        fadingOut = false;
					// On the final cycle, for example the third of three, the object is destroyed
					// at the bottom of the fade while invisible, not after it fades back in.
					if(iterations != 0 && counter == iterations - 1 && destroyAfterIterations == true)
						{
							Destroy(gameObject);
						}
                    }
                }
                // This is a separate if, so alpha already starts rising on the frame the fade
                // turns around.
                if (fadingIn){
                    if (tempColor.a < 1.0F){
                        tempColor.a = tempColor.a + (speed * Time.deltaTime);
                    }else if (tempColor.a >= 1.0F){
                        fadingIn = false;
                        fadingOut = true;
                        // A cycle counts only when alpha climbs back to 1 or above; it can pass 1
                        // by one step.
                        counter++;
                    }
                }
                text.color = tempColor;
            }
        // isText
		}else if(isButton){
            // Same state machine as the Text branch, applied to the button's normal color.
            if (fadeFlash)
            {
                Color tempColor = button.colors.normalColor;
                if (fadingOut)
                {
                    if (tempColor.a > 0.0F)
                    {
                        tempColor.a = tempColor.a - (speed * Time.deltaTime);
                    }
                    else if (tempColor.a < 1.0F)
                    {
                        fadingIn = true;
                        fadingOut = false;
                        if (iterations != 0 && counter == iterations - 1 && destroyAfterIterations == true)
                        {
                            Destroy(gameObject);
                        }
                    }
                }
                if (fadingIn)
                {
                    if (tempColor.a < 1.0F)
                    {
                        tempColor.a = tempColor.a + (speed * Time.deltaTime);
                    }
                    else if (tempColor.a >= 1.0F)
                    {
                        fadingIn = false;
                        fadingOut = true;
                        counter++;
                    }
                }

                ColorBlock cb = button.colors;
                cb.normalColor = tempColor;
                // The highlighted color is overwritten too, so the flash also shows while the
                // button is highlighted.
                cb.highlightedColor = tempColor;
                button.colors = cb;
            }
		}
	}
}
