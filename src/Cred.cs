using UnityEngine;

public class Cred : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UT.GuiReSize(320,480); 
	}
	
	// Update is called once per frame
	void Update () {
		// Any click or tap on the credits screen returns to the Game scene.
		if(Input.GetMouseButtonDown(0)){Application.LoadLevel("Game");}
	}
}
