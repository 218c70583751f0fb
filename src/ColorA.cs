/*
 * Every frame, copies the Copy renderer's alpha onto this sprite and keeps its own RGB.
 */
using UnityEngine;

public class ColorA : MonoBehaviour {

	public SpriteRenderer Copy;
	private SpriteRenderer T;
	void Start () {
		T = GetComponent<SpriteRenderer>();
	}
	void Update () {
		T.color = new Color (T.color.r, T.color.g, T.color.b, Copy.color.a);
	}
}
