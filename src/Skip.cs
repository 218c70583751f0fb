using UnityEngine;

public class Skip : MonoBehaviour {
	public string Load;
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
		// GetMouseButton is true while held, so a touch already down skips at once.
		if(Input.GetMouseButton(0)){
			Application.LoadLevel(Load);
		}
	}
}
