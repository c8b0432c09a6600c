using UnityEngine;

[System.Serializable]
public class scalg : MonoBehaviour
{

	public GameObject AccelHudRoot = null;
	public GameObject AccelHudLeft = null;
	public GameObject TouchHudRoot = null;
	public GameObject TouchHudAlt = null;
	
	public void Start ()
	{
		Vector3 scale = transform.localScale;
		// Sets x and y scale to the same value while leaving z as it was.
		scale.x = 0.003611111f;
		scale.y = 0.003611111f;
		transform.localScale = scale;
		
	}

	public void Update ()
	{
		// Runs every frame, so the HUD follows a steering switch without further calls.
		// Touch steering shows the three touch control groups and hides the tilt HUD.
		if (CarMain.accelerometerControls == false) {
			AccelHudRoot.active = true;
			AccelHudLeft.active = true;
			TouchHudRoot.active = true;
			TouchHudAlt.active = false;
		}
		
		// Tilt steering shows only TouchHudAlt; all four references must be assigned or this
		// throws.
		if (CarMain.accelerometerControls) {
			AccelHudRoot.active = false;
			AccelHudLeft.active = false;
			TouchHudRoot.active = false;
			TouchHudAlt.active = true;
		}
	}
}
