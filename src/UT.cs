/*
 * Static helpers used across the scenes: random colors and vectors, rescaling GUITexture and
 * GUIText layouts from a design size to the screen, touch-to-click forwarding, time-based frame
 * picking for looping animations, a share-URL builder, an MD5 hex digest and a full-screen color
 * fade. The only state kept between calls is the fade object, which is found or created by name.
 */
using System;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public class UT : MonoBehaviour  

{
	
	
	
/*******************************************Base Color***************************************************/
	
	
	//RGB ramdon format 0.00 - 1.00

	
	// altera no color A no RGBA formato 0.00 - 1.00
	public static Color CorRGBRandomAdd(Color StartColor , float Max , float Min , float Step)
	{
		
		// Each channel drifts by a random amount in [-Step, Step] and is clamped to [Min, Max],
		// while alpha is kept: r 0.5 with Step 0.1 and Max 0.55 ends between 0.4 and 0.55.
		float X = StartColor.r + UnityEngine.Random.Range (-Step, Step);
		float Y = StartColor.g + UnityEngine.Random.Range (-Step, Step);
		float Z = StartColor.b + UnityEngine.Random.Range (-Step, Step);
		
		// Min is applied before Max, so if Min exceeds Max, every channel ends at Max.
		if(X<Min){X=Min;}if(Y<Min){Y=Min;}if(Z<Min){Z=Min;}
		if(X>Max){X=Max;}if(Y>Max){Y=Max;}if(Z>Max){Z=Max;}
		
		return new Color (X,Y,Z , StartColor.a);
	}
	
	public static Color CorRGBARandomAdd(Color StartColor , float Max , float Min , float Step)
	{
		
		float X = StartColor.r + UnityEngine.Random.Range (-Step, Step);
		float Y = StartColor.g + UnityEngine.Random.Range (-Step, Step);
		float Z = StartColor.b + UnityEngine.Random.Range (-Step, Step);
		// Unlike CorRGBRandomAdd, alpha also drifts and is clamped to the same range.
		float W = StartColor.a + UnityEngine.Random.Range (-Step, Step);
		
		if(X<Min){X=Min;}if(Y<Min){Y=Min;}if(Z<Min){Z=Min;}if(W<Min){W=Min;}
		if(X>Max){X=Max;}if(Y>Max){Y=Max;}if(Z>Max){Z=Max;}if(W>Max){W=Max;}
		
		return new Color (X,Y,Z , W);
		
	}
	
	//gera uma cor dentro de um Minimo e Maximo no formato RGBA
	
	public static Color CorRGBARandom(Color Min, Color Max)
	{
		// Each channel is drawn on its own, between the matching channels of Min and Max.
		float X = UnityEngine.Random.Range (Min.r,Max.r);
		float Y = UnityEngine.Random.Range (Min.g,Max.g);
		float Z = UnityEngine.Random.Range (Min.b,Max.b);
		float W = UnityEngine.Random.Range (Min.a,Max.a);
		return new Color (X,Y,Z,W);
	}
	
	
	/*****************************************base vector************************************/
	
	//Vecto4 (x,y ,z,w) random return
	public static Vector4 Vector4Random(Vector4 Min , Vector4 Max)
	{
		// Each axis is drawn on its own, so the result lies in the box spanned by Min and Max.
		float X = UnityEngine.Random.Range (Min.x,Max.x);
		float Y = UnityEngine.Random.Range (Min.y,Max.y);
		float Z = UnityEngine.Random.Range (Min.z,Max.z);
		float W = UnityEngine.Random.Range (Min.w,Max.w);
		
		return new Vector4 (X,Y,Z,W);
	}
	
	//Vecto3 (x,y ,z) random return
	public static Vector3 Vector3Random(Vector3 Min , Vector3 Max)
	{
		float X = UnityEngine.Random.Range (Min.x,Max.x);
		float Y = UnityEngine.Random.Range (Min.y,Max.y);
		float Z = UnityEngine.Random.Range (Min.z,Max.z);
		
		return new Vector3 (X,Y,Z);
	}
	
	//Vecto2 (x,y) random return
	public static Vector2 Vector2Random(Vector2 Min , Vector2 Max)
	{
		float X = UnityEngine.Random.Range (Min.x,Max.x);
		float Y = UnityEngine.Random.Range (Min.y,Max.y);
		
		return new Vector3 (X,Y);
	}
	
	/***********************************GUItexture************************************/
	
	public static void GuiReSize (Vector2 size){ Debug.LogWarning("Old method use GuiReSize (x,y)");  GuiReSize(size.x,size.y);
	}
	//abilita a resoliçção de qualquer tipo de resolução de tela na guiTexture
	public static void GuiReSize (float x , float y){ 
		
		// Layouts are authored for the given size (callers pass 320x480) and scaled per axis to
		// the screen.
		Vector2 size = new Vector2 (x,y);
		
		GUITexture[] GUIS = Resources.FindObjectsOfTypeAll(typeof(GUITexture)) as GUITexture[];
		foreach(GUITexture G in GUIS)
		{
			// On a 640x960 screen with size 320x480, an inset x of 10 becomes 20 and a width of
			// 100 becomes 200. Each call scales the current values again, so repeated calls
			// compound.
			G.guiTexture.pixelInset = new Rect ((Screen.width*G.guiTexture.pixelInset.x)/size.x
			                                    ,(Screen.height*G.guiTexture.pixelInset.y)/size.y
			                                    ,(Screen.width*G.guiTexture.pixelInset.width)/size.x
			                                    ,(Screen.height*G.guiTexture.pixelInset.height)/size.y);
		}
		
		GUIText[] Texts = Resources.FindObjectsOfTypeAll(typeof(GUIText)) as GUIText[];
		foreach(GUIText T in Texts)
		{
			T.pixelOffset = new Vector2((Screen.width*T.guiText.pixelOffset.x)/size.x,(Screen.height*T.guiText.pixelOffset.y)/size.y);
			// Font size follows the shorter screen side: portrait scales by width/size.x and
			// landscape by height/size.y, so a 480-wide portrait with size.x 320 turns 12 into 18.
			if(Screen.width<Screen.height){T.fontSize =Mathf.FloorToInt((Screen.width*T.fontSize)/size.x);}
			else{T.fontSize =Mathf.FloorToInt((Screen.height*T.fontSize)/size.y);}}
	}

	public static void TouchToMouse ()
{//Touch to Mouse pc 
	// Only the first touch is used. It goes as OnMouseDown both to the 3D collider hit by a camera
	// ray and to every active GUITexture under that point.
	if(Input.touchCount>0)
	{
		Ray ray= Camera.main.ScreenPointToRay(Input.GetTouch (0).position);
		RaycastHit hit;
		if (Physics.Raycast (ray,out hit)){
			// DontRequireReceiver lets objects without OnMouseDown ignore the message instead of
			// raising an error.
			hit.collider.SendMessage("OnMouseDown",null,SendMessageOptions.DontRequireReceiver);
		}	
		
		GUITexture[] MB = FindObjectsOfType(typeof(GUITexture)) as GUITexture[];
		foreach(GUITexture Mb in MB)
		{
			if(Mb.HitTest(Input.GetTouch (0).position))
			{Mb.gameObject.SendMessage("OnMouseDown",null,SendMessageOptions.DontRequireReceiver);
			}

		}
	}
}

	public static void FacebookPostGET (string url,string images ,string title , string summary)
	{
		// Only title and summary are URL-escaped; url and images are inserted as given.
		string Get = "https://www.facebook.com/sharer/sharer.php?s=100+&p[url]=" + url + "+&p[images][0]=" + images + "+&p[title]=" + WWW.EscapeURL(title) + "+&p[summary]=" + WWW.EscapeURL(summary);
		Application.OpenURL(Get);
	}// faceboogin Post GET (https://developers.facebook.com/tools/debug/og/object)
	


	
	public static float AninFrame (float Frames , float fps)
	{
		// Advances fps frames per second and wraps: Frames 4, fps 8 at t 3.2 gives 25.6 % 4 = 1.6.
		return (fps*Time.time)%Frames;
	}
	
	public static Material AnimeLoop (Material[] FrameMaterial ,float fps)
	{
		// Flooring the wrapped time gives an index from 0 to Length-1; every AnimeLoop overload
		// and the old Anim methods use this same step.
		return FrameMaterial[Mathf.FloorToInt(AninFrame(FrameMaterial.Length,fps))];
	}
	
	public static Texture AnimeLoop (Texture[] FrameMaterial ,float fps)
	{
		return FrameMaterial[Mathf.FloorToInt(AninFrame(FrameMaterial.Length,fps))];
	}
	public static Sprite AnimeLoop (Sprite[] FrameMaterial ,float fps)
	{
		return FrameMaterial[Mathf.FloorToInt(AninFrame(FrameMaterial.Length,fps))];
	}
	
	public static Material AnimMaterial (Material[] FrameMaterial, float fps){
		// Returns the same frame as AnimeLoop, but logs a warning on every call.
		Debug.LogWarning("Old method use AnimeLoop()");
		return FrameMaterial[Mathf.FloorToInt(AninFrame(FrameMaterial.Length,fps))];}
	
	public static Texture AnimTexture (Texture[] FrameMaterial , float fps){Debug.LogWarning("Old method use AnimeLoop()");
		return FrameMaterial[Mathf.FloorToInt(AninFrame(FrameMaterial.Length,fps))];}
	
	
	
	
	
	/*************tools*********************/
	public static string MD5 (string input){
		
		// The digest covers the bytes from Encoding.Default, so the hex for non-ASCII input
		// depends on that encoding.
		byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.Default.GetBytes(input));
		StringBuilder builder = new StringBuilder();
		for (int index = 0; index < hash.Length; index++)
		{
			// x2 writes each byte as two lowercase hex digits, giving 32 characters for the
			// 16-byte hash.
			builder.Append(hash[index].ToString("x2"));
		}
		return builder.ToString();
	}
	
	
	
	
	
	//o proprimeti da cor e a transparcia utilize C.a em conjunto com F em um mesmo parametro de ttransão 
	//parametro de transparocia entre 0 e 1
	public static void ScreenFade( float F,Color C) {
		
		
		
		// The fade object is looked up by name on each call and created only when absent, so
		// repeated calls reuse one overlay.
		GameObject g= GameObject.Find("ScreenFadeGameObject");
		if(g==null)	{
			g= new GameObject("ScreenFadeGameObject");
			g.gameObject.AddComponent("GUITexture");
			}
				if(g.guiTexture.texture==null)
					{
					// A single white pixel stretched over the screen lets the GUITexture color
					// alone set the tint.
					Texture2D texture = new Texture2D(1, 1);
					texture.SetPixel(0,0, Color.white);

						texture.Apply();
						g.guiTexture.texture =texture;
						
					}
				// The inset is reset to the full screen on every call, so it follows the current
				// resolution.
				g.guiTexture.pixelInset =new Rect(0 ,0 , Screen.width , Screen.height) ;
				// F replaces C's own alpha, so C.a is ignored here.
				g.guiTexture.color = new Color(C.r ,C.g, C.b, F);
		
		
	}
	
}
