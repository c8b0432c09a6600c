using UnityEngine;

public class VehicleSpawner : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Needs a "Manager" object with a GameManager; vehicles spawn once per scene start.
		GameObject tempGameObject = GameObject.Find("Manager");
		GameManager myManager = tempGameObject.GetComponent<GameManager>();
		
		myManager.spawnVehicles();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
