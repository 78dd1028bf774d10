using UnityEngine;

/// <summary>
/// No behaviour; both methods are empty.
/// </summary>
public class CreditsPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
