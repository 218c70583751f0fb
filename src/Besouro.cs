/*
 * Picks one of three animator triggers at random on start. It then moves the object upward at Vel
 * units per second and destroys it once it rises past y 5.5.
 */
using UnityEngine;

public class Besouro : MonoBehaviour {
	public float Vel;

	// Use this for initialization
	void Start () {
		Animator A= GetComponent<Animator>();
		int R = Random.Range(1,4);
		if(R==1){A.SetTrigger("b");}
		if(R==2){A.SetTrigger("j");}
		if(R==3){A.SetTrigger("f");}
		if(R>=4){A.SetTrigger("b");}
	
	}
	
	// Update is called once per frame
	void Update () {
		Move(Vector3.up,Vel);
		Kill();
	}

	private void Move (Vector3 dir,float vel) { 
		transform.position += dir * vel * Time.deltaTime;
	}



	private void Kill () {
		if(transform.position.y > 5.5F ){
			Destroy(gameObject);
		}

	}
}
