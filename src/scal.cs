using UnityEngine;

/// <summary>
/// Holds no state or logic; both Unity callbacks are empty.
/// </summary>
public class scal : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
