using UnityEngine;

public class retimeShowBaner : MonoBehaviour {
	
	public float maxwait;
	public float wait;
	public bool can;
	
	// Use this for initialization
	void Start () {
		wait = maxwait;
		can = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(can)
		{
		 	wait -= Time.deltaTime;
			// With maxwait 30, an ad shows about every 30 seconds.
			if(wait < 0)
			{
				ShowBaner();	
			}
		}
	}
	
	public void ShowBaner()
	{
		can = false;
		// Restarts the interval whether the timer or another caller triggered it.
		wait = maxwait;
		Debug.Log("Show Baner");
		AdMob_Manager.Instance.showInterstitial(false);
		can = true;
	}
}
