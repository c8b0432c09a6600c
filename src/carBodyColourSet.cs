/*
 * On start, replaces the first material slot of this object's MeshRenderer with an entry from
 * availableTextures, chosen by the colour name in GameManager.Instance.selectedColour.
 */
using UnityEngine;
using System.Collections.Generic;

public class carBodyColourSet : MonoBehaviour {
	public List<Material> availableTextures = new List<Material>();
	
	private MeshRenderer carBodyMeshRenderer = null;
	
	// Use this for initialization
	void Start () {
		
		carBodyMeshRenderer = GetComponent<MeshRenderer>();
		setColour();
	}
	
	void setColour()
	{
		if(carBodyMeshRenderer != null)
		{
			Material[] newMaterials = carBodyMeshRenderer.materials;
			// The edited array is assigned back below so the renderer picks up the new first
			// material.
			newMaterials[0] = availableTextures[getCurColourIndex()];
			carBodyMeshRenderer.materials = newMaterials;
		}
	}
	
	int getCurColourIndex()
	{
		// With fewer than five materials every colour maps to index 0; unknown names also fall
		// back to 0.
		if(availableTextures.Count < 5)
		{
			return 0;
		}
		
		switch(GameManager.Instance.selectedColour)
		{
			case "red":
				return 0;
			case "blue":
				return 1;
			case "green":
				return 2;
			case "yellow":
				return 3;
			case "black":
				return 4;
		}
		return 0;
	}
}
