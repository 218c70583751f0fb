/*
 * Sets Chage and records FT as 1 only while FT is 0 or below; both branches then destroy this
 * object.
 */
using UnityEngine;

public class FT : MonoBehaviour {
	public Animator Anim;
	// Use this for initialization
	void OnEnable () {
		if(PlayerPrefs.GetInt("FT")<=0){
			Anim.SetBool("Chage",true);
			PlayerPrefs.SetInt("FT",1);
			Destroy(gameObject);
		}
		else{
			Destroy(gameObject);
		}
		
	}
}
