using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour{

public int selectcar;

public bool isMenu;

public GameObject deact;

public GameObject car1;
public GameObject car2;
public GameObject car3;
public GameObject car4;
public GameObject car5;
public GameObject car6;
public GameObject car7;
 public GameObject car8;

	

	

	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;
	public Transform pos5;
		public int rando;
	

	
	 public void StartCar()
	{


		
		
	}

public static GameManager Instance;
	
	public string MoreGames_URL;
	//This is used for the leader board ID
	public string Leaderboard_ID;
	public string Analytics_PropertyID;
	public string Analytics_BundleID;
	public string Analytics_AppName;
	public string Analytics_AppVersion;
	
	public string AdMob_AccountID;
	public string AdMob_BannerID;
	public string AdMob_InterstitialID;
	
	public GameObject RootUI;
	private GameObject _UIContain;
	public GameObject UIContain{get{return _UIContain;}private set{_UIContain = value;}}
	
	//UI prefabs that MUST persist across all scenes
	public GameObject Loading_Prefab;
	public GameObject MainMenu_Prefab;
	public GameObject Controls_Prefab;
	public GameObject MobileHUD_Prefab;
	public GameObject BackScreen_Prefab;
	public GameObject LevelEnd_Prefab;
	public GameObject BonusText_Prefab;
	public GameObject ConfirmLevelEnd_Prefab;
	public GameObject VehicleSel_Prefab;
	public GameObject ConfirmVehicleSelect_Prefab;
	public GameObject Radio_Prefab;
	

	public GameObject car;

	
	//Game rules and their default values
	public float levelTime = 120;
	
	//Total time in seconds until displaying interstitial ad
	public float interstitialDisplayTime = 60;

	//Whether or not to show interstitial ads if they are provided by AdMob (some might not be filled!)
	public bool showPeriodicInterstitials = true;
	public bool showLevelEndInterstitial = true;
	public bool showLevelRetryInterstitial = true;
	//How long interstitial ads should be displayed for before continuing (this should be higher for mobile versus desktop - mobile pauses coroutines more often)
	public float adWaitTime = 2;
	
	//Keep track of which UI prefab has been displayed - we will need these later so that we can delete the prefabs properly
	private List<GameObject> activeUIPrefabs = new List<GameObject>();
	
	
	
	//Mechanics
	private bool _playerInGame;
	public bool playerInGame{get{return _playerInGame;}set{_playerInGame = value;}}
	private int _score;
	public int score{get{return _score;}private set{_score = value;}}
	
	
	private float timeSinceLastInterstitial = 0;
	//Has the current amount of time passed for the ad to be shown?
	private bool _interstitialPending;

	public bool interstitialPending{get{return _interstitialPending;}set{_interstitialPending = value;}}
	
	
	//These are specific flags we need to check to see if we are/aren't allowed to display interstitial ads
	private bool _allowInterstitials;
	public bool allowInterstitials{get{return _allowInterstitials;}set{_allowInterstitials = value;}}
	
	public bool timerEnabled = false;
	public bool healthEnabled = false;
	public bool stuntsEnabled = false;
	public bool tutorialEnabled = false;
	
	
	//Level progression
	private float healthTotal = 0;

	
	
	
	public bool enableVehicleSelect = false;
	public List<GameObject> availableVehicles = new List<GameObject>(); 
	private int _selectedVehicle;
	public int selectedVehicle{get{return _selectedVehicle;}private set{_selectedVehicle = value;}}
	private string _selectedColour = "red";
	public string selectedColour{get{return _selectedColour;}private set{_selectedColour = value;}}
	
	//Enable/disable to show traffic
	public GameObject AI_Vehicles;
	private bool _isRadioOpen;
	public bool isRadioOpen{get{return _isRadioOpen;}set{_isRadioOpen = value;}}
	
	//AdMob support
	public bool isInterstitialReceived = false; 
	public Vector3 spawnPosition = new Vector3(90, 1.67914f, -190);
	
	private void Awake()
	{
		//check if the instance already exists when Awake is called
		if(!Instance)
		{
			Instance = this;//if not, set instance to this
			DontDestroyOnLoad(gameObject);//keep it, and the car chosen, across level loads
		}
		else //if instance already exists then we already have a GameManager in scene
		{
			// DestroyImmediate removes the duplicate and its children at once, so its Start and
			// Update never run and the singleton's totalplays count is not incremented twice.
			DestroyImmediate(this.gameObject);//destroy this clone as it is not needed (this also destroys any children)
		}
	}

public void spawnVehicles()
{

	 // The int overload of Random.Range excludes the upper bound, so rando is 1 to 5 and always
	 // matches exactly one of the five spawn points below.
	 rando = UnityEngine.Random.Range(1,6);
	// GameObject.Find only sees active objects in the loaded scene, so this must run after the
	// scene with spawn1..spawn5 is loaded; a missing name throws on .transform.
	pos1 = GameObject.Find("spawn1").transform;
		pos2 = GameObject.Find("spawn2").transform;
		
		pos3 = GameObject.Find("spawn3").transform;
		pos4 = GameObject.Find("spawn4").transform;
		pos5 = GameObject.Find("spawn5").transform;
	
	// selectcar values outside 1..8 leave car unchanged and spawn nothing.
	if (selectcar == 1) { 

		GoogleAnalytics.Instance.LogEvent("Selected Vehicle", "CarID "+1);

		car = Instantiate(car1);
		if (rando==1){
			car.transform.position = pos1.position;
			car.transform.rotation = pos1.rotation;
		}

		if (rando==2){
			car.transform.position = pos2.position;
			car.transform.rotation = pos2.rotation;
		}

		if (rando==3){
			car.transform.position = pos3.position;
			car.transform.rotation = pos3.rotation;
		}

		if (rando==4){
			car.transform.position = pos4.position;
			car.transform.rotation = pos4.rotation;
		}

		if (rando==5){
			car.transform.position = pos5.position;
			car.transform.rotation = pos5.rotation;
		}

	}
	if (selectcar == 2) { 

		GoogleAnalytics.Instance.LogEvent("Selected Vehicle", "CarID "+2);

		car = Instantiate(car2);
		if (rando==1){
			car.transform.position = pos1.position;
			car.transform.rotation = pos1.rotation;
		}

		if (rando==2){
			car.transform.position = pos2.position;
			car.transform.rotation = pos2.rotation;
		}

		if (rando==3){
			car.transform.position = pos3.position;
			car.transform.rotation = pos3.rotation;
		}

		if (rando==4){
			car.transform.position = pos4.position;
			car.transform.rotation = pos4.rotation;
		}

		if (rando==5){
			car.transform.position = pos5.position;
			car.transform.rotation = pos5.rotation;
		}

	}
	if (selectcar == 3) { 
		GoogleAnalytics.Instance.LogEvent("Selected Vehicle", "CarID "+3);

		car = Instantiate(car3);
		if (rando==1){
			car.transform.position = pos1.position;
			car.transform.rotation = pos1.rotation;
		}

		if (rando==2){
			car.transform.position = pos2.position;
			car.transform.rotation = pos2.rotation;
		}

		if (rando==3){
			car.transform.position = pos3.position;
			car.transform.rotation = pos3.rotation;
		}

		if (rando==4){
			car.transform.position = pos4.position;
			car.transform.rotation = pos4.rotation;
		}

		if (rando==5){
			car.transform.position = pos5.position;
			car.transform.rotation = pos5.rotation;
		}

	}
	if (selectcar == 4) { 

		GoogleAnalytics.Instance.LogEvent("Selected Vehicle", "CarID "+4);

		car = Instantiate(car4);
		if (rando==1){
			car.transform.position = pos1.position;
			car.transform.rotation = pos1.rotation;
		}

		if (rando==2){
			car.transform.position = pos2.position;
			car.transform.rotation = pos2.rotation;
		}

		if (rando==3){
			car.transform.position = pos3.position;
			car.transform.rotation = pos3.rotation;
		}

		if (rando==4){
			car.transform.position = pos4.position;
			car.transform.rotation = pos4.rotation;
		}

		if (rando==5){
			car.transform.position = pos5.position;
			car.transform.rotation = pos5.rotation;
		}

	}
	if (selectcar == 5) { 
		GoogleAnalytics.Instance.LogEvent("Selected Vehicle", "CarID "+5);
		

		car = Instantiate(car5);
		if (rando==1){
			car.transform.position = pos1.position;
			car.transform.rotation = pos1.rotation;
		}

		if (rando==2){
			car.transform.position = pos2.position;
			car.transform.rotation = pos2.rotation;
		}

		if (rando==3){
			car.transform.position = pos3.position;
			car.transform.rotation = pos3.rotation;
		}

		if (rando==4){
			car.transform.position = pos4.position;
			car.transform.rotation = pos4.rotation;
		}

		if (rando==5){
			car.transform.position = pos5.position;
			car.transform.rotation = pos5.rotation;
		}

	}
	if (selectcar == 6) { 

		GoogleAnalytics.Instance.LogEvent("Selected Vehicle", "CarID "+6);

		car = Instantiate(car6);
		if (rando==1){
			car.transform.position = pos1.position;
			car.transform.rotation = pos1.rotation;
		}

		if (rando==2){
			car.transform.position = pos2.position;
			car.transform.rotation = pos2.rotation;
		}

		if (rando==3){
			car.transform.position = pos3.position;
			car.transform.rotation = pos3.rotation;
		}

		if (rando==4){
			car.transform.position = pos4.position;
			car.transform.rotation = pos4.rotation;
		}

		if (rando==5){
			car.transform.position = pos5.position;
			car.transform.rotation = pos5.rotation;
		}

	}
	if (selectcar == 7) { 

		GoogleAnalytics.Instance.LogEvent("Selected Vehicle", "CarID "+7);

		car = Instantiate(car7);
		if (rando==1){
			car.transform.position = pos1.position;
			car.transform.rotation = pos1.rotation;
		}

		if (rando==2){
			car.transform.position = pos2.position;
			car.transform.rotation = pos2.rotation;
		}

		if (rando==3){
			car.transform.position = pos3.position;
			car.transform.rotation = pos3.rotation;
		}

		if (rando==4){
			car.transform.position = pos4.position;
			car.transform.rotation = pos4.rotation;
		}

		if (rando==5){
			car.transform.position = pos5.position;
			car.transform.rotation = pos5.rotation;
		}

	}
	if (selectcar == 8) { 

		GoogleAnalytics.Instance.LogEvent("Selected Vehicle", "CarID "+8);

		 car = Instantiate(car8);
		if (rando==1){
			car.transform.position = pos1.position;
			car.transform.rotation = pos1.rotation;
		}

		if (rando==2){
			car.transform.position = pos2.position;
			car.transform.rotation = pos2.rotation;
		}

		if (rando==3){
			car.transform.position = pos3.position;
			car.transform.rotation = pos3.rotation;
		}

		if (rando==4){
			car.transform.position = pos4.position;
			car.transform.rotation = pos4.rotation;
		}

		if (rando==5){
			car.transform.position = pos5.position;
			car.transform.rotation = pos5.rotation;
		}

	}

}


	void Start()
	{


		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// A missing key reads as 0, so the first launch stores 1.
		int num = getIntData("totalplays");
		num = num+1;
		setIntData ("totalplays",num);
		// PlayerPrefs.Save flushes to disk now, so the play count survives a crash or forced quit.
		saveData ();
		Instance.Log ("This is your "+num+" play!");
		
		if (enableVehicleSelect)
		{
		}
		
		if (enableVehicleSelect)
		{
		}
		
		//Even if we have an active ad received, we still wait until the timer has exceeded it's pre-determined value (via using variables)
		interstitialPending = true;
	}
	
	private void OnEnable()
	{
		

	}
	
	private void InterstitialAdReceived()
	{
		isInterstitialReceived = true;
	}
	

	void Update()
	{
		if(isMenu == true){
			// While the menu is open, deact is hidden whenever the game is paused or slowed and
			// shown again only at normal speed.
			if(Time.timeScale != 1 ){
				deact.SetActive(false);
			}
			if(Time.timeScale == 1 ){
				deact.SetActive(true);
			}
		}
		// The periodic timer only counts while playerInGame is true, so menu and loading time do
		// not bring an ad closer.
		if(playerInGame == true)
		{
			if (showPeriodicInterstitials)
			{
				//Increment our last interstitial time
				timeSinceLastInterstitial += Time.deltaTime;
				
				//Check to see if we have reached our final time period for an ad
				if (timeSinceLastInterstitial >= interstitialDisplayTime)
				{
					//Set the interstitial as pending - so that it can query until an ad is returned
					interstitialPending = true;
					// Both flags are raised together; the counter restarts from 0, so at the
					// default 60 seconds an ad becomes pending at most once per minute of play.
					allowInterstitials = true;
					
					//Reset our time counter variable
					timeSinceLastInterstitial = 0;
				}
			}
		}
		
	}
	
	//This is our debug function
	public void Log (string output)
	{
		Debug.Log(output);
	}
	
	public void setStringData(string prefString, string data)
	{
		if(PlayerPrefs.HasKey(prefString))
		{
			Instance.Log("Overwriting save data for " + prefString + "..");
		}
		
		PlayerPrefs.SetString (prefString, data);
	}
	
	public void setIntData(string prefString, int data)
	{
		if(PlayerPrefs.HasKey(prefString))
		{
			Instance.Log("Overwriting save data for " + prefString + "..");
		}
		
		PlayerPrefs.SetInt(prefString, data);
		
	}
	
	public void saveData()
	{
		Instance.Log("Saving data!");
		PlayerPrefs.Save();
	}
	
	public string getStringData(string prefString){
		if (PlayerPrefs.HasKey (prefString)) {
			
			return PlayerPrefs.GetString(prefString);
			
		}
		
		return string.Empty;
		
	}

	
	public int getIntData(string prefString){
		if (PlayerPrefs.HasKey (prefString)) {
			
			return PlayerPrefs.GetInt(prefString);
			
		}
		
		return 0;
		
	}
	
	//In-game functionality
	public void increaseScore (int amount)
	{
		// No clamp; negative amounts lower the score and there is no overflow check.
		score += amount;
		
	}
	
	public void updateHealth(float value)
	{
		// With health disabled, calls are ignored entirely, so healthTotal keeps its last value.
		if (healthEnabled == false) {
						return;
				}
		
		healthTotal = value;
		
		// Zero or below ends the level; this runs on every call at or below 0, so repeated calls
		// can trigger the level end more than once.
		if (healthTotal <= 0)
		{

			Screen_Manager.Instance.Screen_LevelEnd ();
		}
	}
	
	public void displayPrefab(GameObject prefab)
	{
		GameObject go = Instantiate(prefab);
		// Reset scale to 1 so the UI prefab is not shrunk or stretched by any scale stored on the
		// prefab.
		go.transform.localScale = new Vector3(1,1,1);
		// Tracked so removeLastPrefab and removeAllPrefabs can destroy it later; objects created
		// with Instantiate elsewhere are not tracked.
		activeUIPrefabs.Add (go);
		
	}

	public void respawn()
	{
		 // Reuses pos1..pos5 cached by spawnVehicles, so spawnVehicles must have run in the
		 // current scene first; otherwise the Transforms are unset or belong to an unloaded scene.
		 rando = UnityEngine.Random.Range(1,6);

		// Destroy is deferred to the end of the frame, so the old and new car exist together for
		// the rest of this frame.
		Destroy(this.car, 0.0f);
		
		
		if (selectcar == 1) { 
			
			
			
			car = Instantiate(car1);
			if (rando==1){
				car.transform.position = pos1.position;
				car.transform.rotation = pos1.rotation;
			}
			
			if (rando==2){
				car.transform.position = pos2.position;
				car.transform.rotation = pos2.rotation;
			}
			
			if (rando==3){
				car.transform.position = pos3.position;
				car.transform.rotation = pos3.rotation;
			}
			
			if (rando==4){
				car.transform.position = pos4.position;
				car.transform.rotation = pos4.rotation;
			}
			
			if (rando==5){
				car.transform.position = pos5.position;
				car.transform.rotation = pos5.rotation;
			}
			
		}
		if (selectcar == 2) { 
			
			
			
			car = Instantiate(car2);
			if (rando==1){
				car.transform.position = pos1.position;
				car.transform.rotation = pos1.rotation;
			}
			
			if (rando==2){
				car.transform.position = pos2.position;
				car.transform.rotation = pos2.rotation;
			}
			
			if (rando==3){
				car.transform.position = pos3.position;
				car.transform.rotation = pos3.rotation;
			}
			
			if (rando==4){
				car.transform.position = pos4.position;
				car.transform.rotation = pos4.rotation;
			}
			
			if (rando==5){
				car.transform.position = pos5.position;
				car.transform.rotation = pos5.rotation;
			}
			
		}
		if (selectcar == 3) { 
			
			
			
			car = Instantiate(car3);
			if (rando==1){
				car.transform.position = pos1.position;
				car.transform.rotation = pos1.rotation;
			}
			
			if (rando==2){
				car.transform.position = pos2.position;
				car.transform.rotation = pos2.rotation;
			}
			
			if (rando==3){
				car.transform.position = pos3.position;
				car.transform.rotation = pos3.rotation;
			}
			
			if (rando==4){
				car.transform.position = pos4.position;
				car.transform.rotation = pos4.rotation;
			}
			
			if (rando==5){
				car.transform.position = pos5.position;
				car.transform.rotation = pos5.rotation;
			}
			
		}
		if (selectcar == 4) { 
			
			
			
			car = Instantiate(car4);
			if (rando==1){
				car.transform.position = pos1.position;
				car.transform.rotation = pos1.rotation;
			}
			
			if (rando==2){
				car.transform.position = pos2.position;
				car.transform.rotation = pos2.rotation;
			}
			
			if (rando==3){
				car.transform.position = pos3.position;
				car.transform.rotation = pos3.rotation;
			}
			
			if (rando==4){
				car.transform.position = pos4.position;
				car.transform.rotation = pos4.rotation;
			}
			
			if (rando==5){
				car.transform.position = pos5.position;
				car.transform.rotation = pos5.rotation;
			}
			
		}
		if (selectcar == 5) { 

			
			
			car = Instantiate(car5);
			if (rando==1){
				car.transform.position = pos1.position;
				car.transform.rotation = pos1.rotation;
			}
			
			if (rando==2){
				car.transform.position = pos2.position;
				car.transform.rotation = pos2.rotation;
			}
			
			if (rando==3){
				car.transform.position = pos3.position;
				car.transform.rotation = pos3.rotation;
			}
			
			if (rando==4){
				car.transform.position = pos4.position;
				car.transform.rotation = pos4.rotation;
			}
			
			if (rando==5){
				car.transform.position = pos5.position;
				car.transform.rotation = pos5.rotation;
			}
			
		}
		if (selectcar == 6) { 

			
			
			car = Instantiate(car6);
			if (rando==1){
				car.transform.position = pos1.position;
				car.transform.rotation = pos1.rotation;
			}
			
			if (rando==2){
				car.transform.position = pos2.position;
				car.transform.rotation = pos2.rotation;
			}
			
			if (rando==3){
				car.transform.position = pos3.position;
				car.transform.rotation = pos3.rotation;
			}
			
			if (rando==4){
				car.transform.position = pos4.position;
				car.transform.rotation = pos4.rotation;
			}
			
			if (rando==5){
				car.transform.position = pos5.position;
				car.transform.rotation = pos5.rotation;
			}
			
		}
		if (selectcar == 7) { 

			
			
			car = Instantiate(car7);
			if (rando==1){
				car.transform.position = pos1.position;
				car.transform.rotation = pos1.rotation;
			}
			
			if (rando==2){
				car.transform.position = pos2.position;
				car.transform.rotation = pos2.rotation;
			}
			
			if (rando==3){
				car.transform.position = pos3.position;
				car.transform.rotation = pos3.rotation;
			}
			
			if (rando==4){
				car.transform.position = pos4.position;
				car.transform.rotation = pos4.rotation;
			}
			
			if (rando==5){
				car.transform.position = pos5.position;
				car.transform.rotation = pos5.rotation;
			}
			
		}
		if (selectcar == 8) { 

			
			
			car = Instantiate(car8);
			if (rando==1){
				car.transform.position = pos1.position;
				car.transform.rotation = pos1.rotation;
			}
			
			if (rando==2){
				car.transform.position = pos2.position;
				car.transform.rotation = pos2.rotation;
			}
			
			if (rando==3){
				car.transform.position = pos3.position;
				car.transform.rotation = pos3.rotation;
			}
			
			if (rando==4){
				car.transform.position = pos4.position;
				car.transform.rotation = pos4.rotation;
			}
			
			if (rando==5){
				car.transform.position = pos5.position;
				car.transform.rotation = pos5.rotation;
			}
			
		}
		
	}
	
	public void removeLastPrefab()
	{
		// Stack order: the most recently displayed prefab is removed first. An empty list gives -1
		// and only logs.
		int lastPrefab = activeUIPrefabs.Count - 1;
		
		if (lastPrefab >= 0)
		{
			DestroyImmediate(activeUIPrefabs[lastPrefab]);
			activeUIPrefabs.RemoveAt(lastPrefab);
			
			if (isRadioOpen)
			{
				isRadioOpen = false;
			}
		}
		else
			Instance.Log("Attempted to remove last prefab but no UI prefabs were in the scene!");
	}
	
	public void removeAllPrefabs()
	{
		// Entries already destroyed elsewhere are Unity-null here; the list is cleared only after
		// the loop, since removing inside foreach would throw.
		foreach (GameObject go in activeUIPrefabs)
		{
			DestroyImmediate(go);
		}
		
		if (isRadioOpen)
		{
			isRadioOpen = false;
		}
		
		activeUIPrefabs.Clear ();
	}
	
	public void loadScene (string levelName)
	{
		//Clear all prefab UIs first
		removeAllPrefabs();
		
		if (!string.IsNullOrEmpty(levelName))
			StartCoroutine(loadSceneRoutine(levelName));
		else
			Instance.Log ("Attempted to load invalid scene! (" + levelName + ")");
		
	}
	
	public void exitVehicleSelect()
	{
		StartCoroutine(Instance.loadingCompleteDialogs("TheCityControls"));
	}
	
	IEnumerator loadSceneRoutine(string levelName)
	{
		//Display loading wheel
		displayPrefab(Loading_Prefab);
		// One frame lets the loading prefab render before the blocking LoadLevel call.
		yield return null;
		
		//Load level
		Application.LoadLevel(levelName);
		// Application.LoadLevel completes on the next frame, so the clean-up below runs after the
		// new scene is in place.
		yield return null;
		
		// Removes the loading prefab; only prefabs in activeUIPrefabs are cleared.
		removeAllPrefabs();
		
		//Attempt to load any additional prefabs required by the scene just loaded (for interface)
		StartCoroutine (loadingCompleteDialogs(levelName));
	}
	
	//This is a special function that can be expanded over time to include prefabs that only pertain to certain scenes
	public IEnumerator loadingCompleteDialogs(string levelName)
	{
		switch(levelName)
		{
		//There are all the levels that have loaded that we need to handle manually via developer
		case "TheCityControls":
			// Persists the chosen vehicle index only; saveData is not called here, so it is
			// written on the next save or on quit.
			if (enableVehicleSelect)
				setIntData("selectedVehicle", Instance.selectedVehicle);
			
			removeAllPrefabs ();
			displayPrefab(Instance.Controls_Prefab);
			// Spawns a fresh traffic root every time this case runs, so repeated entries add more
			// traffic.
			Instantiate(AI_Vehicles, Vector3.zero, Quaternion.identity);
			
			break;
			
		case "TheCity":
			
			if (this.enableVehicleSelect)
			{
				
				// A single available vehicle skips the selection screen and goes straight to the
				// controls screen.
				if (availableVehicles.Count > 1)
					displayPrefab(VehicleSel_Prefab);
				else
					exitVehicleSelect ();
				
			}
			else
				exitVehicleSelect ();
			
			//Reset score
			score = 0;
			//Check to see current screen size so we de the right UI
			
			if (Screen.width >=620f)
			{
			}
			
			break;
			
		case "Main":
			displayPrefab(MainMenu_Prefab);
			break;
			
		case "LevelEnd":
			if (showLevelEndInterstitial)
			{
				interstitialPending = true;
				// Always true here because it was just set; the wait ends early once something
				// else clears interstitialPending.
				if (interstitialPending)
				{
					//Reset variable (it is checked by the AdMob component)
					allowInterstitials = true;
					
					displayPrefab(Loading_Prefab);
					
					//Wait for a few seconds to allow the ad to be processed
					float waitTime = 0;
					
					// do/while runs at least one frame; the wait is capped by adWaitTime in scaled
					// time, so with timeScale 0 deltaTime is 0 and only clearing
					// interstitialPending ends it.
					do{
						//Keep track of the time without halting the coroutine
						waitTime += Time.deltaTime;
						yield return null;
					}while(waitTime < adWaitTime && interstitialPending);
					
					//Reset variable (it is checked by the AdMob component)
					allowInterstitials = false;
				}
				
				removeAllPrefabs();
			}
			
			displayPrefab(LevelEnd_Prefab);
			break;
			
		case "RetryLevel":
			// Unlike LevelEnd, the loading prefab stays up after the ad wait; Screen_MainGame is
			// expected to replace it.
			removeAllPrefabs();
			displayPrefab(Instance.Loading_Prefab);
			
			if (showLevelRetryInterstitial)
			{
				interstitialPending = true;
				if (interstitialPending)
				{
					//Reset variable (it is checked by the AdMob component)
					allowInterstitials = true;
					
					//Wait for a few seconds to allow the ad to be processed
					float waitTime = 0;
					
					do{
						//Keep track of the time without halting the coroutine
						waitTime += Time.deltaTime;
						yield return null;
					}while(waitTime < adWaitTime && interstitialPending);
					
					//Reset variable (it is checked by the AdMob component)
					allowInterstitials = false;
				}
			}
			
			Screen_Manager.Instance.Screen_MainGame ();
			break;
			
		case "Initial":

			// No forced pending here: the ad wait only runs if Start or the periodic timer left
			// interstitialPending set.
			if (interstitialPending)
			{
				allowInterstitials = true;
				
				
				displayPrefab(Loading_Prefab);
				
				//Wait for a few seconds to allow the ad to be processed
				float waitTime = 0;
				
				do{
					//Keep track of the time without halting the coroutine
					waitTime += Time.deltaTime;
					yield return null;
				}while(waitTime < adWaitTime && interstitialPending);
				
				allowInterstitials = false;
			}
			
			removeAllPrefabs ();
			
			// Chained as a new coroutine so the main menu is shown only after the ad wait and
			// clean-up above.
			StartCoroutine(loadingCompleteDialogs ("Main"));
			
			
			break;
		}
		
		
		
		// Ends the coroutine after one more frame; the yielded value itself is not used here.
		yield return true;
	}
	
	public void selectVehicle(int vehicleID)
	{	
		// Accepts up to and including Count, one past the last index; values below 0 are also
		// accepted.
		if(vehicleID <= availableVehicles.Count)
		{
			selectedVehicle = vehicleID;
		}
	}
	
	public void selectColour(string colour)
	{
		selectedColour = colour;
	}
	
	private int getScreenSize()
	{
		
		float dpi = Screen.dpi;
		// Diagonal in inches, truncated to two decimals. Example: 1080x1920 at 480 dpi gives 2.25
		// and 4.0 inches, sqrt(5.0625+16)=4.589..., floored to 4.58, so 0 is returned. Screen.dpi
		// can be 0 when the platform cannot report it, which makes the divisions infinite and the
		// result 2.
		float deviceSize = Mathf.Floor(Mathf.Sqrt(Mathf.Pow(Screen.currentResolution.width / dpi, 2) + Mathf.Pow(Screen.currentResolution.height / dpi, 2)) * 100) / 100;
		if (deviceSize > 6.5f) { //Phablet (Iphone6 PLUS)
			return 2;
		} else if (deviceSize>5.0f) { //Tablet (iPad etc)
			return 1;
		} else { // Smartphone (Iphone 4s, Iphone 5)
			return 0;
		}
		
	}
}

/// <summary>
/// Serializable so Unity can show and store it in the inspector, though only public fields are
/// serialized by Unity and both fields here are private.
/// </summary>
[Serializable]
public class IAS_Grouping
{
	private int _ScreenID;
	
	private List<string> _SlotIDs = new List<string>();
	
	public int ScreenID{get{return _ScreenID;}set{_ScreenID = value;}}
	public List<string> SlotIDs{get{return _SlotIDs;}set{_SlotIDs = value;}}
}
