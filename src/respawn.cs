/*
 * Each frame, a touch that begins over this object's GUI texture calls respawn on the GameManager
 * found on the object named "Manager".
 */
using UnityEngine;

public class respawn : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		if (Input.touches.Length <= 0) {
			return;
		}
		for (int i = 0; i < Input.touchCount; i++) {
			if (guiTexture.HitTest(Input.GetTouch(i).position)) {				
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					GameObject ManagerObj = GameObject.Find("Manager");
					GameManager ManagerScript = ManagerObj.GetComponent<GameManager>();
						
					ManagerScript.respawn();
				}
			}
		}
	}
}
