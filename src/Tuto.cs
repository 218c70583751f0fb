using UnityEngine;

public class Tuto : MonoBehaviour {
	public Texture2D[] Tut;
	public int I;
	public float T;
	// Use this for initialization
	void Start () {
		UT.GuiReSize(320,480); 
		I=0;
		T=Time.time+5;
	}
	
	// Update is called once per frame
	void Update () {
		if(T<=Time.time)
		{
			T=Time.time+5;
			// Each image shows for 5 s; after the last one, the GAME scene loads.
			if((I+1)<Tut.Length ){I++;}else{Application.LoadLevel("GAME");}

		}
			guiTexture.texture=Tut[I];
	}
}
