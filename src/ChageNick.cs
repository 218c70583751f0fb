/*
 * Declares click, nickname-receiver, enable and disable hooks, whose bodies are empty.
 */
using UnityEngine;

public class ChageNick : MonoBehaviour {

	
	void OnClick() {
	}
	
	void getNicknameReceiver(bool done,string nickname,string errorMessage) 
	{
	}
	
	void OnEnable () {
	}
	
	void OnDisable () {
	}

}
