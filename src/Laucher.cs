/*
 * While GameState is above 1, spawns a random Obj prefab every freq seconds. Its Besouro speed
 * grows with the time since enable: 0.5 + elapsed/100, so 1.0 after 50 s.
 */
using UnityEngine;

public class Laucher : MonoBehaviour {
	public GameObject[] Obj;
	public float freq;
	float time;
	float Btime;
	// Use this for initialization
	void OnEnable () {
		time=Time.time;
		Btime=Time.time;
	}
	void Update () {
		if(Time.time>time+freq&&Game.GameState>1)
		{time=Time.time;GameObject NB;
			int In =Random.Range(0,Obj.Length);
			NB=Instantiate (Obj[In], transform.position, Quaternion.identity) as GameObject;
			// The copy keeps its prefab's name, because Sapo matches hit collider names against
			// cor.
			NB.name = Obj[In].name;
			NB.GetComponent<Besouro>().Vel=0.5f + ((Time.time-Btime)/100);

		}

	}
}
