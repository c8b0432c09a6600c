/*
 * On click, turns selectedProperty into a GameManager call, a vehicle number from 1 to 3 or a
 * colour name, then asks the selection manager, if one exists, to redraw its icons.
 */
using UnityEngine;

public class vehiclePropertySelect : MonoBehaviour {
	public enum selectedButton
	{
		vehicle_1,
		vehicle_2,
		vehicle_3,
		colour_red,
		colour_blue,
		colour_green,
		colour_yellow,
		colour_black,
		next,
	}
	public selectedButton selectedProperty = selectedButton.vehicle_1;	
	
	private void OnClick()
	{
		switch(selectedProperty)
		{
		case selectedButton.vehicle_1:
			GameManager.Instance.selectVehicle(1);
			break;
		case selectedButton.vehicle_2:
			GameManager.Instance.selectVehicle(2);
			break;
		case selectedButton.vehicle_3:
			GameManager.Instance.selectVehicle(3);
			break;
		case selectedButton.colour_red:
			// These lowercase names are the ones carBodyColourSet compares selectedColour against
			// when picking a material index.
			GameManager.Instance.selectColour("red");
			break;
		case selectedButton.colour_blue:
			GameManager.Instance.selectColour("blue");
			break;
		case selectedButton.colour_green:
			GameManager.Instance.selectColour("green");
			break;
		case selectedButton.colour_yellow:
			GameManager.Instance.selectColour("yellow");
			break;
		case selectedButton.colour_black:
			GameManager.Instance.selectColour("black");
			break;
		// next changes no selection, but the icons are still refreshed below.
		case selectedButton.next:
			break;
		}
		if(vehicleSelectionManager.Instance != null)
		{
			vehicleSelectionManager.Instance.updateVehicleIcons();
		}
	}
}
