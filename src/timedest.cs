/*
 * Destroys its game object Lifetime seconds after start, and a value of zero removes it at the end
 * of the frame.
 */
using UnityEngine;

[System.Serializable]
public class timedest : MonoBehaviour
{
	public float Lifetime;

	public void Start ()
	{
		Destroy(gameObject, Lifetime);
	}

	public void Update ()
	{
		
	}
}
