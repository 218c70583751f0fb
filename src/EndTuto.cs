/*
 * On enable, resets every Sapo, activates the first two Lanca objects and enters state 2 with
 * score zero and the tutorial off.
 */
using UnityEngine;

public class EndTuto : MonoBehaviour {
	public GameObject[] Lanca;
	void OnEnable () {
		Sapo[] A = FindObjectsOfType(typeof(Sapo)) as Sapo[];
		foreach(Sapo S in A)
		{
			S.SendMessage("Reset");
		}
		Lanca[0].SetActive(true);
		Lanca[1].SetActive(true);
		Game.tuto=false;
		Game.GameState=2;
		Game.Scorre=0;
	}
}
