using UnityEngine;

[System.Serializable]
public class CarMain : MonoBehaviour
{
	/// <summary>
	/// Tilt steering when true, touch steering when false; controlsa sets it and scalg shows the
	/// matching HUD.
	/// </summary>
	public static bool accelerometerControls = false;
}
