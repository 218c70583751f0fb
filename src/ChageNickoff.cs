/*
 * Each time this object is enabled, it clears the assigned Animator's Chage flag.
 */
using UnityEngine;

public class ChageNickoff : MonoBehaviour {

	public  Animator Anim;

	void OnEnable () {
		Anim.SetBool("Chage",false);
	}
}
