/*
 * Toggles the steering mode when its GUI texture is tapped. Each touch that begins on it bumps
 * ControlMode, and each frame mode 1 clears CarMain.accelerometerControls while mode 2 sets it.
 */
using UnityEngine;

[System.Serializable]
public class controlsa : MonoBehaviour
{
	public int ControlMode;

	public void Update ()
	{
		if (ControlMode == 1)
			CarMain.accelerometerControls = false;
		if (ControlMode == 2)
			CarMain.accelerometerControls = true;
		// Wraps 3 back to 1, after the checks above, so the new mode applies one frame later.
		if (ControlMode > 2) {
			ControlMode = 1;
		}
		
		if (Input.touches.Length > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				
				if (guiTexture.HitTest(Input.GetTouch(i).position)) {
					if (Input.GetTouch(i).phase == TouchPhase.Began) {
						ControlMode++;
					}
				}
				
			}
		}
	}
}
