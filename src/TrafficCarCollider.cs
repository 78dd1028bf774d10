using UnityEngine;

/// <summary>
/// Holds no logic; both methods are empty.
/// </summary>
public class TrafficCarCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
