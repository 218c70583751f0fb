/*
 * A click invokes the method named like this GameObject; exit clears Chage.
 */
using UnityEngine;

public class BTscript : MonoBehaviour {
	
	public Animator Anim;
	
	void OnClick () {
		Invoke(name,0);
	}

	void exit () {
		Anim.SetBool("Chage",false);
	}

	void SC () {
	}

	void STA () {
	}
}
