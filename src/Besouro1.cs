using UnityEngine;

public class Besouro1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Animator A= GetComponent<Animator>();
		// Always plays the "b" animation, unlike Besouro's random pick.
		A.SetTrigger("b");
		
	}
}
