/*
 * A quarter second after start, deactivates its game object and removes this component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class reactive1 : MonoBehaviour
{
	public IEnumerator Start ()
	{
		yield return new WaitForSeconds(0.25f);
		gameObject.active = false;
		Destroy(this);
	}

	public void Update ()
	{
		
	}
}
