/*
 * Runs a tappable GUI button that closes an overlay or starts a scene load, chosen by screenName.
 * Start finds the "UI Root" and "GUI" objects according to its flags, Update watches for taps, and
 * the coroutines show the loading prefab, wait 0.8 seconds, then load a level. The levelLoading
 * flag keeps a load from starting twice.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class startdeactive : MonoBehaviour
{
	public bool specstartz = false;
	public bool ismesenge = false;
	public bool isown = false;
	public string screenName;
	public bool IsNoScreen = false;
	public GameObject loading = null;
	public GameObject UiRoot = null;
	public GameObject GuiRoot = null;
	private bool levelLoading = false;
	
	public IEnumerator Start ()
	{
		// Only caches both roots for later taps and hides nothing, as does IsNoScreen below.
		if (specstartz) {
			GuiRoot = GameObject.Find("GUI");
			UiRoot = GameObject.Find("UI Root");
		}
		// Hides GUI for 3.5 seconds, then reactivates GUI and UI Root and destroys this whole
		// object.
		if (ismesenge) {
			UiRoot = GameObject.Find("UI Root");
			GuiRoot = GameObject.Find("GUI");
			GuiRoot.active = false;
			yield return new WaitForSeconds(3.5f);
			GuiRoot.active = true;
			UiRoot.active = true;
			Destroy(gameObject, 0);
		}
		if (IsNoScreen) {
			UiRoot = GameObject.Find("UI Root");
			GuiRoot = GameObject.Find("GUI");
		}
		// GameObject.Find sees only active objects, so both roots must still be active after this
		// 0.05 second wait.
		if (isown) {
			yield return new WaitForSeconds(0.05f);
			GameObject.Find("UI Root").SetActive(false);
			GameObject.Find("GUI").SetActive(false);
		}
	}

	public void Update ()
	{
		if (Input.touches.Length > 0) {
			for (var i = 0; i < Input.touchCount; i++) {
				if (guiTexture.HitTest(Input.GetTouch(i).position)) {
					// Once a level is loading, further taps start no second load.
					if (Input.GetTouch(i).phase == TouchPhase.Began && !levelLoading) {
						
						// Reshows the roots cached in Start, so a root-finding flag must have been
						// set, then destroys the "CoMen 99(Clone)" instance.
						if (screenName == "no") {
							UiRoot.active = true;
							GuiRoot.active = true;
							Destroy(GameObject.Find("CoMen 99(Clone)"), 0);
						}
						
						// Each remaining screenName starts one coroutine, and an unmatched value
						// makes the tap do nothing.
						if (screenName == "yes") StartCoroutine(starts());
						
						if (screenName == "gar") StartCoroutine(startsz());
						
						if (screenName == "gar3") StartCoroutine(startsz2());
						
						if (screenName == "gar2") StartCoroutine(specstart());
						
					}
				}
			}
		}
	}

	/// <summary>
	/// Loads main_menu and leaves both roots as they are.
	/// </summary>
	public IEnumerator starts ()
	{
		levelLoading = true;
		Instantiate(loading);
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel("main_menu");
	}
	
	/// <summary>
	/// Hides only UI Root before loading garaz, so UiRoot must have been found in Start.
	/// </summary>
	public IEnumerator startsz ()
	{
		levelLoading = true;
		UiRoot.active = false;
		Instantiate(loading);
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel("garaz");
	}
	
	/// <summary>
	/// Same as startsz but loads garaz2.
	/// </summary>
	public IEnumerator startsz2 ()
	{
		levelLoading = true;
		UiRoot.active = false;
		Instantiate(loading);
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel("garaz2");
	}
	
	/// <summary>
	/// Like startsz but also hides GUI, so both roots must have been found first.
	/// </summary>
	public IEnumerator specstart ()
	{
		levelLoading = true;
		UiRoot.active = false;
		GuiRoot.active = false;
		Instantiate(loading);
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel("garaz");
	}
}
