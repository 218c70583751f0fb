using UnityEngine;

public class ScorrePlusPlus : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Loses 1 alpha per second and rises 10 px per second, so a pop-up lasts about one second.
		guiText.color = new Color(guiText.color.r,guiText.color.g,guiText.color.b,guiText.color.a-Time.deltaTime);
		guiText.pixelOffset = new Vector2(guiText.pixelOffset.x,guiText.pixelOffset.y + (Time.deltaTime*10));
		if(guiText.color.a<=0){Destroy(gameObject);}
	}
}
