/*
 * Runs a car-selection menu. Each frame it reads the shared star count from `stars.now` and
 * unlocks cars 2–6 at 15, 25, 55, 85 and 120 stars, showing how many stars are still missing. It
 * handles touch taps on the step buttons and the start button, with `carval` holding the car shown
 * (1–6, wrapping around). The display part of `Update` toggles the six car objects and moves the
 * buy overlays and the start button by setting their x position. Starting with an unlocked car
 * writes the choice to the GameManager's `selectcar` and runs `loadz`, which loads the game scene
 * after a short delay.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class ChooseCar : MonoBehaviour
{
    public bool newcar;
    /// <summary>
    /// When set, `Start` selects `seltestcar` at once and loads the race without any unlock check.
    /// </summary>
    public bool test;
	public int seltestcar;
	public GameManager csScript;
    public GameObject loading;
    public GameObject purchase;
    public AudioClip click;
    public AudioClip nots;
    /// <summary>
    /// Suffix for the "You need N" labels; `Start` overwrites any value set in the inspector.
    /// </summary>
    public string stringbuy;
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car5;
    public GameObject car6;
    public GameObject buy2;
    public GameObject buy3;
    public GameObject buy4;
    public GameObject buy5;
    public GameObject buy6;

    /// <summary>
    /// Unlock flags, 1 for unlocked and 0 for locked. `Update` recomputes them from the star count
    /// every frame, so values loaded by `loaddat` only last until the first frame.
    /// </summary>
    public int intbuy2;
    public int intbuy3;
    public int intbuy4;
    public int intbuy5;
    public int intbuy6;
   
    /// <summary>
    /// Tap targets that step `carval` up or down by one per touch that begins on them.
    /// </summary>
    public GUITexture addcarval;
    public GUITexture remcarval;

    public GameObject buygui2;
    public GameObject buygui3;
    public GameObject buygui4;
    public GameObject buygui5;
    public GameObject buygui6;

    public GUIText need2;
    public GUIText need3;
    public GUIText need4;
    public GUIText need5;
    public GUIText need6;
    
    /// <summary>
    /// Index of the car on display. A tap can push it to 7 or 0, and the wrap at the end of
    /// `Update` brings it back into 1–6.
    /// </summary>
    public int carval;
    public int setstars;

    public GUIText starnow;
    public GUIText starnow1;
    /// <summary>
    /// Scratch value reused for each label: the stars still missing for one car.
    /// </summary>
    public int needelse;
    public GUITexture butstart;
    /// <summary>
    /// Set by `loadz` and never cleared here, so after the first start the scene change cannot be
    /// triggered again.
    /// </summary>
    private bool raceLoading;

    /// <summary>
    /// Writes the five flags under the keys b2..b6, the same keys `loaddat` reads.
    /// </summary>
    public virtual void updatedat()
    {
        PlayerPrefs.SetInt("b2", intbuy2);
        PlayerPrefs.SetInt("b3", intbuy3);
        PlayerPrefs.SetInt("b4", intbuy4);
        PlayerPrefs.SetInt("b5", intbuy5);
        PlayerPrefs.SetInt("b6", intbuy6);
    }

    /// <summary>
    /// `PlayerPrefs.GetInt` returns 0 for a missing key, so with nothing saved every flag reads as
    /// locked.
    /// </summary>
    public virtual void loaddat()
    {
        intbuy2 = PlayerPrefs.GetInt("b2");
        intbuy3 = PlayerPrefs.GetInt("b3");
        intbuy4 = PlayerPrefs.GetInt("b4");
        intbuy5 = PlayerPrefs.GetInt("b5");
        intbuy6 = PlayerPrefs.GetInt("b6");
    }

    /// <summary>
    /// Shown when start is tapped on a locked car. Each such tap adds another `reactive1` component
    /// to it.
    /// </summary>
    public GameObject notstart;
    public virtual void Awake()
    {

    }

    public virtual void Start()
    {
        stringbuy = " more stars ! ";
        // `GameObject.Find` returns null when no object is named "Manager", and calling
        // `GetComponent` on that null throws.
        csScript = GameObject.Find("Manager").GetComponent<GameManager>();
        loaddat();
        stars.loadstars();
        // The menu always opens on car 1, whatever was chosen before.
        carval = 1;
        if (test)
        {
            csScript.selectcar = seltestcar;
            StartCoroutine(loadz());
        }
    }

    /// <summary>
    /// `Transform.position` returns a copy of a `Vector3` struct, so the copy is changed and then
    /// assigned back. Setting `target.position.x` directly would not compile.
    /// </summary>
    private void setposx(Transform target, float x)
    {
        Vector3 pos = target.position;
        pos.x = x;
        target.position = pos;
    }

    public virtual void Update()
    {
        setstars = stars.now;
        // With 30 stars both labels read "30/120".
        starnow.text = string.Empty + setstars + "/120";
        starnow1.text = string.Empty + setstars + "/120";

        // Each threshold pair sets one flag and, when short, shows the gap. For example, with 20
        // stars car 2 unlocks (20 ≥ 15) while `need3` shows "You need 5 more stars ! ".
        if (stars.now >= 15)
            intbuy2 = 1;

        if (stars.now < 15)
        {
            intbuy2 = 0;
            needelse = 15 - stars.now;
            need2.gameObject.SetActive(true);
            need2.guiText.text = "You need " + needelse + stringbuy;
        }

        if (stars.now >= 25)
            intbuy3 = 1;

        if (stars.now < 25)
        {
            intbuy3 = 0;
            needelse = 25 - stars.now;
            need3.gameObject.SetActive(true);
            need3.guiText.text = "You need " + needelse + stringbuy;
        }

        if (stars.now >= 55)
            intbuy4 = 1;

        if (stars.now < 55)
        {
            intbuy4 = 0;
            needelse = 55 - stars.now;
            need4.gameObject.SetActive(true);
            need4.guiText.text = "You need " + needelse + stringbuy;
        }

        if (stars.now >= 85)
            intbuy5 = 1;

        if (stars.now < 85)
        {
            intbuy5 = 0;
            needelse = 85 - stars.now;
            need5.gameObject.SetActive(true);
            need5.guiText.text = "You need " + needelse + stringbuy;
        }

        if (stars.now >= 120)
            intbuy6 = 1;

        if (stars.now < 120)
        {
            intbuy6 = 0;
            needelse = 120 - stars.now;
            need6.gameObject.SetActive(true);
            need6.guiText.text = "You need " + needelse + stringbuy;
        }

        // With no touches nothing is handled, but the display part below still runs every frame.
        if (Input.touches.Length <= 0)
        {

        }

        else
        {
            // Every active touch is tested against all three buttons. Only the `Began` phase
            // counts, so holding a finger down does not repeat the step.
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (addcarval.guiTexture.HitTest(Input.GetTouch(i).position))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        // May reach 7 here; the wrap near the end of `Update` turns it into 1.
                        carval += 1;
                        clicks();
                    }
                }
                       
                if (remcarval.guiTexture.HitTest(Input.GetTouch(i).position))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        carval -= 1;
                        clicks();
                    }
                }

                if (butstart.guiTexture.HitTest(Input.GetTouch(i).position))
                {
                    // Once the race is loading, further taps neither reload nor change the car.
                    if (Input.GetTouch(i).phase == TouchPhase.Began && !raceLoading)
                    {
                        // Car 1 has no unlock flag and can always be started.
                        if (carval == 1)
                        {
                        
                            csScript.selectcar = 1;
                            StartCoroutine(loadz());
                        }
                        if (carval == 2)
                        {
                            if (intbuy2 == 1)
                            {
                                csScript.selectcar = 2;
                                StartCoroutine(loadz());
                            }
                            // A locked choice plays the `nots` sound and shows `notstart` instead
                            // of loading.
                            if (intbuy2 == 0)
                            {
                                notse();
                                notstart.SetActive(true);
                                notstart.AddComponent(typeof(reactive1));
                            }
                        }
                        if (carval == 3)
                        {
                            if (intbuy3 == 1)
                            {
                                csScript.selectcar = 3;
                                StartCoroutine(loadz());
                            }
                            if (intbuy3 == 0)
                            {
                                notse();
                                notstart.SetActive(true);
                                notstart.AddComponent(typeof(reactive1));
                            }
                        }
                        if (carval == 4)
                        {
                            if (intbuy4 == 1)
                            {
                                csScript.selectcar = 4;
                                StartCoroutine(loadz());
                            }
                            if (intbuy4 == 0)
                            {
                                notse();
                                notstart.SetActive(true);
                                notstart.AddComponent(typeof(reactive1));
                            }
                        }
                        if (carval == 5)
                        {
                            if (intbuy5 == 1)
                            {
                                csScript.selectcar = 5;
                                StartCoroutine(loadz());
                            }
                            if (intbuy5 == 0)
                            {
                                notse();
                                notstart.SetActive(true);
                                notstart.AddComponent(typeof(reactive1));
                            }
                        }
                        if (carval == 6)
                        {
                            if (intbuy6 == 1)
                            {
                                csScript.selectcar = 6;
                                StartCoroutine(loadz());
                            }
                            if (intbuy6 == 0)
                            {
                                notse();
                                notstart.SetActive(true);
                                notstart.AddComponent(typeof(reactive1));
                            }
                        }
                    }
                }
            }
        }

        // Exactly one car object is active per index. The chosen car's buy overlay goes to x 0 and
        // the others to x 1414. The start button sits at x 0.75 when the car can start and at x
        // 555 when it is locked.
        if (carval == 1)
        {
            car1.SetActive(true);
            car2.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
            car5.SetActive(false);
            car6.SetActive(false);
            // Only the neighbouring overlays are deactivated here. Stepping one place at a time
            // means the overlay just left is always one of them.
            buy2.SetActive(false);
            setposx(buy2.transform, 1414);
            setposx(buy3.transform, 1414);
            setposx(buy4.transform, 1414);
            setposx(buy5.transform, 1414);
            setposx(buy6.transform, 1414);
            setposx(butstart.transform, 0.75f);
        }
        if (carval == 2)
        {
            car1.SetActive(false);
            car2.SetActive(true);
            car3.SetActive(false);
            car4.SetActive(false);
            car5.SetActive(false);
            car6.SetActive(false);
            buy3.SetActive(false);
            setposx(buy2.transform, 0);
            setposx(buy3.transform, 1414);
            setposx(buy4.transform, 1414);
            setposx(buy5.transform, 1414);
            setposx(buy6.transform, 1414);

            // A locked car shows its buy overlay and moves the start button to x 555. An unlocked
            // car hides the overlay and puts the button back at x 0.75.
            if (intbuy2 == 1)
            {
                buy2.SetActive(false);
                setposx(butstart.transform, 0.75f);
            }
            if (intbuy2 == 0)
            {
                buy2.SetActive(true);
                setposx(butstart.transform, 555);
            }
        }
        if (carval == 3)
        {
            car1.SetActive(false);
            car2.SetActive(false);
            car3.SetActive(true);
            car4.SetActive(false);
            car5.SetActive(false);
            car6.SetActive(false);
            buy2.SetActive(false);
            buy4.SetActive(false);

            setposx(buy2.transform, 1414);
            setposx(buy3.transform, 0);
            setposx(buy4.transform, 1414);
            setposx(buy5.transform, 1414);
            setposx(buy6.transform, 1414);
            if (intbuy3 == 1)
            {
                buy3.SetActive(false);
                setposx(butstart.transform, 0.75f);
            }
            if (intbuy3 == 0)
            {
                buy3.SetActive(true);
                setposx(butstart.transform, 555);
            }
        }
        if (carval == 4)
        {
            car1.SetActive(false);
            car2.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(true);
            car5.SetActive(false);
            car6.SetActive(false);
            buy3.SetActive(false);
            buy5.SetActive(false);

            setposx(buy2.transform, 1414);
            setposx(buy3.transform, 1414);
            setposx(buy4.transform, 0);
            setposx(buy5.transform, 1414);
            setposx(buy6.transform, 1414);
            if (intbuy4 == 1)
            {
                buy4.SetActive(false);
                setposx(butstart.transform, 0.75f);
            }
            if (intbuy4 == 0)
            {
                buy4.SetActive(true);
                setposx(butstart.transform, 555);
            }
        }
        if (carval == 5)
        {
            car1.SetActive(false);
            car2.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
            car5.SetActive(true);
            car6.SetActive(false);
            buy4.SetActive(false);
            buy6.SetActive(false);

            setposx(buy2.transform, 1414);
            setposx(buy3.transform, 1414);
            setposx(buy4.transform, 1414);
            setposx(buy5.transform, 0);
            setposx(buy6.transform, 1414);
            if (intbuy5 == 1)
            {
                buy5.SetActive(false);
                setposx(butstart.transform, 0.75f);
            }
            if (intbuy5 == 0)
            {
                buy5.SetActive(true);
                setposx(butstart.transform, 555);
            }
        }
        if (carval == 6)
        {
            car1.SetActive(false);
            car2.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
            car5.SetActive(false);
            car6.SetActive(true);
            buy5.SetActive(false);

            setposx(buy2.transform, 1414);
            setposx(buy3.transform, 1414);
            setposx(buy4.transform, 1414);
            setposx(buy5.transform, 1414);
            setposx(buy6.transform, 0);
            if (intbuy6 == 1)
            {
                buy6.SetActive(false);
                setposx(butstart.transform, 0.75f);
            }
            if (intbuy6 == 0)
            {
                buy6.SetActive(true);
                setposx(butstart.transform, 555);
            }
        }
        // The wrap runs after the display part, so a frame where `carval` is 7 or 0 matches no
        // branch and keeps the previous display. For example, tapping remove on car 1 gives 0,
        // which becomes 6 here; tapping add on car 6 gives 7, which becomes 1.
        if (carval > 6)
            carval = 1;

        if (carval < 1)
            carval = 6;

        // Unlocked overlays are always sent to x 1414, overriding the x 0 set above for the chosen
        // car.
        if (intbuy2 == 1)
            setposx(buy2.transform, 1414);
        if (intbuy3 == 1)
            setposx(buy3.transform, 1414);
        if (intbuy4 == 1)
            setposx(buy4.transform, 1414);
        if (intbuy5 == 1)
            setposx(buy5.transform, 1414);
        if (intbuy6 == 1)
            setposx(buy6.transform, 1414);

    }
	
	/// <summary>
	/// `raceLoading` is set first so taps during the 0.8 s wait are ignored. `isMenu` is cleared on
	/// the shared GameManager, the `loading` object is spawned, and after the wait the scene
	/// "main_game2" is loaded by name. `Start` also reaches this coroutine in test mode.
	/// </summary>
	public virtual IEnumerator loadz()
    {
        raceLoading = true;
        clicks();
        csScript.isMenu = false;
        Instantiate(loading);
        yield return new WaitForSeconds(0.8f);
        Application.LoadLevel("main_game2");
    }


    /// <summary>
    /// Spawns a copy of the `purchase` object.
    /// </summary>
    public virtual void buyed()
    {
        Instantiate(purchase);
    }

    /// <summary>
    /// `PlayOneShot` plays over any sound already playing on the attached AudioSource rather than
    /// cutting it off. `loadz` also calls this, so starting a race plays the click.
    /// </summary>
    public virtual void clicks()
    {
        audio.PlayOneShot(click);
    }

    /// <summary>
    /// Same as `clicks` but with the `nots` clip, played when a locked car is started.
    /// </summary>
    public virtual void notse()
    {
        audio.PlayOneShot(nots);
    }
}
