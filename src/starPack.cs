/*
 * While visible is set, spins the object about its local forward axis at 75 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class starPack : MonoBehaviour
{
	public GameObject star10 = null;
	public bool visible = false;
		
	public void Update ()
	{
		if (visible) {
			transform.Rotate(Vector3.forward * Time.deltaTime * 75);
		}
		
	}

	public void Start ()
	{
		
	}
}
