using UnityEngine;
using System.Collections.Generic;

//Use this class for keeping track of the required timings of siren flashes
public class SirenTiming
{
	private bool _enabled;
	private float _timer;

	public bool enabled
	{
		get
		{
			return _enabled;
		}

		set
		{
			_enabled = value;
		}
	}

	public float timer
	{
		get
		{
			return _timer;
		}

		set
		{
			_timer = value;
		}
	}

}

/// <summary>
/// Instance is set in Awake, so the last one awakened wins if several exist.
/// </summary>
public class policeSirens : MonoBehaviour {

    //to make this script more agnostic, I have created a list for the sirens. Any component that wants to use these can add
    //to the list.
    public List<LensFlare> Sirens = new List<LensFlare>();

    //This is a list of the times for flashing the sirens. Auto populated on Awake.
    private List<SirenTiming> SirenTimer = new List<SirenTiming>();

    //This is the siren audio. It is optional and if there is one, it will get muted when the sirens are disabled
    public AudioSource sirenAudio;

    //this will also enable and disable logic while still visible and audible.
    public bool enabled = true;

    //Static instance for external classes as reference
    public static policeSirens Instance;

    // Use this for initialization
    void Awake()
    {
        //At awake, we need to create a list for all sirens in scene to track their flashes.
        //since there is only a little of flashing to do, we can use update() to keep track of things instead of using Coroutines.
        //A Timer list was created to track siren flashing.

        Instance = this;
        SirenCounterReset(true);
    }

    private void SirenCounterReset(bool init)
    {

        //For each item in TimerList, 
        //set timer to the item number divided by 1.75
        //set value enabled to true

		if(Sirens.Count > 0)
		{
			for (int A = 0; A < Sirens.Count; A++)
			{
				if(init){
					// Timers are added only on the first call, so SirenTimer stays one-to-one with
					// Sirens; sirens added after Awake get no timer and Update would index past
					// the end.
					SirenTimer.Add(new SirenTiming());
				}
				SirenTimer[A].enabled = true;
				// Siren A starts A / 1.75 seconds out, so with three sirens they fire at 0, about
				// 0.57 and about 1.14 seconds, taking turns.
				SirenTimer[A].timer = A / 1.75f;
			}
		}
    }

    public void ToggleSirens()
    {
        enabled = !enabled;
        setLightState(enabled);

        // The audio source is optional; without one only the flares are toggled.
        if(sirenAudio)
        {
            sirenAudio.enabled = enabled;
        }
    }

    private void setLightState(bool state)
    {
        foreach (LensFlare siren in Sirens)
        {
            siren.enabled = state;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // When toggled off, timers freeze where they are and resume from there when toggled back
        // on.
        if (!enabled)
        {
            return;
        }

        //if the Sirens list is not empty...
        if (Sirens.Count > 0)
        {
            //for each item in the list...

            for (int A = 0; A < Sirens.Count; A++)
            {


                //if the timer is Enabled, decrease the time by deltatime

                if (SirenTimer[A].enabled)
                {
                    SirenTimer[A].timer -= Time.deltaTime;
                }

                //if the timer has passed 0, enabled = false

                if (SirenTimer[A].timer <= 0 && SirenTimer[A].enabled == true)
                {
                    SirenTimer[A].enabled = false;

                    //if it is the last item in the list, restart the timerloop

                    if (A == Sirens.Count - 1)
                    {
                        // Only the last siren restarts the cycle, so every timer is reset together
                        // once the whole sequence has fired.
                        SirenCounterReset(false);
                    }

                    //cycle the light brightness

                    if (Sirens[A].brightness > 0f)
                    {
                        // Brightness flips between 0 and 0.5 each time this siren's timer runs
                        // out, so each light alternates on and off every cycle.
                        Sirens[A].brightness = 0f;
                    }
                    else
                    {
                        Sirens[A].brightness = 0.5f;
                    }
                }
            }
        }
    }
}
