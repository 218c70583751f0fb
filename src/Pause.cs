using UnityEngine;

/// <summary>
/// Pausing is handled in Game through Game.Pause; this class has no behaviour.
/// </summary>
public class Pause : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
