/*
 * On start, shrinks local x and y scale to 0.0025 and moves the object to world z 5.
 */
using UnityEngine;

[System.Serializable]
public class newsize : MonoBehaviour
{

	public void Start ()
	{
		
		Vector3 scale = transform.localScale;
		scale.x = 0.0025f;
		scale.y = 0.0025f;
		transform.localScale = scale;
		
		Vector3 p = transform.position;
		p.z = 5;
		transform.position = p;
		
	}

	public void Update ()
	{
		
	}
}
