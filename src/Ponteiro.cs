using UnityEngine;

public class Ponteiro : MonoBehaviour {
	public float v;
	public float z;
	public bool TA;
	public float R=360;
	// Use this for initialization
	void OnEnable () {
		v=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Timed mode ends after 120 s; the hand turns R degrees over that span.
		if(TA&&((Time.time-v)/120)>1){
			Game.sp=0;
		}
		transform.rotation =Quaternion.Euler(0,0,((Time.time-v)/120)*R);
		
	}
}
