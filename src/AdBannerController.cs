using UnityEngine;

public class AdBannerController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Shows an interstitial as soon as the scene starts.
		AdMob_Manager.Instance.showInterstitial(false);
		// Needs a scene object named "Manager" with IAS_Manager, or the next line throws.
		GameObject tempGameObject = GameObject.Find("Manager");
		IAS_Manager tempIASScript = tempGameObject.GetComponent<IAS_Manager>();
		tempIASScript.ResetMainBanners();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
