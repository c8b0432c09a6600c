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
		float score = 0.003611111f;
		scale.x = score;
		transform.localScale = scale;
		
		Vector3 scale2 = transform.localScale;
		float score2 = 0.003611111f;
		scale2.y = score2;
		transform.localScale = scale2;
		
	}

	public void Update ()
	{
		// Runs every frame, so the HUD follows a steering switch without further calls.
		var ben = true;
		
		// Touch steering shows the three touch control groups and hides the tilt HUD.
		if (CarMain.accelerometerControls == false) {
			AccelHudRoot.active = true;
			AccelHudLeft.active = true;
			TouchHudRoot.active = true;
			TouchHudAlt.active = false;
		}
		
		// Tilt steering shows only TouchHudAlt; all four references must be assigned or this
		// throws.
		if (CarMain.accelerometerControls == ben) {
			AccelHudRoot.active = false;
			AccelHudLeft.active = false;
			TouchHudRoot.active = false;
			TouchHudAlt.active = true;
		}
	}
}
