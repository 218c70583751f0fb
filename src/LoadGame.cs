using UnityEngine;

public class LoadGame : MonoBehaviour {
	public string Load;
	// Use this for initialization
	void Start () {
		// Switches to the scene named in Load as soon as this object starts.
		Application.LoadLevel(Load);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
