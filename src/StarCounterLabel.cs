/*
 * Rewrites the attached GUI text every frame as stars.now followed by "/120".
 */
using UnityEngine;

[System.Serializable]
public class StarCounterLabel : MonoBehaviour
{

	public void Start ()
	{
		
	}

	public void Update ()
	{
		guiText.text = "" + stars.now + "/120";
	}
}
