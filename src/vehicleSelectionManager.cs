/*
 * Keeps the latest instance in a static field and sets sprite names so vehicle icons show the
 * selected colour and the selected vehicle's background is highlighted.
 */
using UnityEngine;
using System.Collections.Generic;

public class vehicleSelectionManager : MonoBehaviour
{

	public static vehicleSelectionManager Instance;

	public List<UISprite> vehicleIcons = new List<UISprite>();
	public List<UISprite> vehicleBGIcons = new List<UISprite>();
	
	void Awake ()
	{
		Instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		updateVehicleIcons();
	}
	
	public void updateVehicleIcons()
	{
		if(vehicleIcons.Count <= 0)
		{
			Debug.Log("No vehicle icons are set in the vehicle selection manager!");
			return;
		}
		
		// The index is 1-based to match vehicle numbers; vehicle 2 with colour "Red" gets
		// "VehicleSelect_2_red".
		for(int i = 1; i <= vehicleIcons.Count; i++)
		{
			vehicleIcons[i-1].spriteName = ("VehicleSelect_" + i + "_" + GameManager.Instance.selectedColour.ToLower());
		}
		
		// A selectedVehicle of 0 leaves backgrounds unchanged; vehicleBGIcons needs at least as
		// many entries as vehicleIcons.
		if(GameManager.Instance.selectedVehicle != 0)
		{
			string curSpriteName;
			for(int i = 1; i <= vehicleIcons.Count; i++)
			{
				curSpriteName = "EmptySquareButton";
				if(GameManager.Instance.selectedVehicle == i)
				{
					curSpriteName += "Selected";
				}
				vehicleBGIcons[i-1].spriteName = curSpriteName;
			}
		}
	}
}
