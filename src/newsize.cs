using UnityEngine;

[System.Serializable]
public class newsize : MonoBehaviour
{

	public void Start ()
	{
		
		// Sets x and y scale to the same value while leaving z as it was.
		Vector3 scale = transform.localScale;
		float score = 0.0025f;
		scale.x = score;
		transform.localScale = scale;
		
		Vector3 scale2 = transform.localScale;
		float score2 = 0.0025f;
		scale2.y = score2;
		transform.localScale = scale2;
		
		int score3 = 5;
		
		// Places the object at depth 5 in world space; x and y stay unchanged.
		Vector3 p = transform.position;
		p.z = score3;
		transform.position = p;
		
	}

	public void Update ()
	{
		
	}
}
