/*
 * Exposes one public integer, starsnow; Start and Update have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class checkstar : MonoBehaviour
{

	public int starsnow;

	public void Start ()
	{
		
	}

	public void Update ()
	{
	
	}
}
