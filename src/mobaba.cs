using UnityEngine;

/// <summary>
/// Only holds four Inspector references; no behaviour here.
/// </summary>
public class mobaba : MonoBehaviour {	
	public GameObject left;
	public GameObject right;
	public GameObject ttormoz;
	public GameObject tormoz;
	
	// Update is called once per frame
	void Update () {
		
	}
}
