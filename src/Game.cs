/*
 * Drives a three-state loop held in the static GameState. State 0 waits for a press and triggers
 * the Menu animation. State 1 maps taps on 2D colliders to tutorial, normal or timed play,
 * credits, quit or leaderboards. State 2 shows the score, handles the GUITexture buttons and ends
 * the run once sp reaches 0. Its statics are shared: Sapo lowers sp and calls ADDScorre, Laucher
 * spawns only above state 1, Ponteiro zeroes sp, and EndTuto moves play into state 2.
 */
using UnityEngine;

public class Game : MonoBehaviour {
	// 0 start
	// 1 menu
	//2 game
	public static int GameState =0;
	public static int Scorre = 0;
	public GUIText  ScorreT;
	public bool StartGame;
	public static Animator animator;
	public GameObject[] Lanca;
	public static bool Pause;
	public GameObject OPause;
	public static int sp;
	public GameObject OGO;
	public GameObject OTA;
	public bool fGo;
	public GameObject ADS;
	/// <summary>
	/// Static copy of the ADS template, so the static ADDScorre can clone it; it stays null until
	/// Start runs.
	/// </summary>
	private static GameObject AS;
	public static bool tuto;
	public Animator Nick;
	// Use this for initialization
	void Start () {
		AdMob.init( "YOUR_ADMOB_BANNER_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_UNIT_ID" );
		AdMob.createBanner( AdMobBanner.SMART_BANNER, AdMobLocation.BOTTOM_CENTER );
		if(!PlayGameServices.isSignedIn()){PlayGameServices.authenticate();}
		AS=ADS;
		// sp starts at 6 and is decremented for each lost Sapo. Sapo scales its life by sp/6, and
		// reaching 0 ends the run.
		sp=6;
		GameState=0;
		Scorre=0;
		Pause=false;
		UT.GuiReSize(320,480);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		animator = GetComponent<Animator> ();
	}

	/// <summary>
	/// The reward shrinks as lives are lost: with sp 4, a hit adds 4 and spawns a floating "+ 4"
	/// copy of the template.
	/// </summary>
	public static void ADDScorre () {
		Scorre +=sp;
		GameObject A =Instantiate(AS) as GameObject;
		A.guiText.text="+ "+sp;
		A.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		switch(GameState)
		{
			//start
			case 0:
				// GetMouseButton fires while held, so any touch moves from the splash to the menu.
				if(Input.GetMouseButton(0)){animator.SetTrigger("Menu");GameState=1;}break;
			//menu
			case 1:
			if(Input.GetMouseButtonDown(0)){
				// Converts the tap to world space and takes the 2D collider under it; null means
				// empty space was tapped.
				Collider2D col = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint (Input.mousePosition));
					
					if (col != null)
					{
						switch(col.name)
						{
						case "artes_separadas_001_4":
							animator.SetTrigger("StartTuto");
							tuto=true;
							break;
						case "artes_separadas_001_5":
							StartGame=false;
							// The first start, tracked by preference s, goes once into the
							// tutorial; later starts go straight to play.
							if(PlayerPrefs.GetInt("s",0)==0)
							{
								animator.SetTrigger("StartTuto");
								tuto=true;
								PlayerPrefs.SetInt("s",1);
							}else
							{
								animator.SetTrigger("StartGame");
								Lanca[0].SetActive(true);
								Lanca[1].SetActive(true);
								// Moves from state 1 to 2.
								GameState++;
							}

							break;
						case "artes_separadas_001_1":
							StartGame=false;
							animator.SetTrigger("StartGame");
							Lanca[0].SetActive(true);
							Lanca[1].SetActive(true);
							// An active OTA marks timed play; state 2 reads it to choose which
							// leaderboard gets the score.
							OTA.SetActive(true);
							GameState++;
							break;
						case "artes_separadas_001_2":
							Application.LoadLevel("Cred");
							
							break;
						case "artes_separadas_001_3":
							Application.Quit();
							break;
						case "artes_separadas_001_7":
							if(!PlayGameServices.isSignedIn()){PlayGameServices.authenticate();}
							PlayGameServices.showLeaderboards();
							Debug.Log("LB");
							break;
							
						}
					}
			}break;
			//jogo
			case 2:
				ScorreT.text=Scorre.ToString();
				// fGo makes this block run once: when sp hits 0, it sets Pause, shows OGO and
				// submits the score a single time.
				if(sp==0&&!fGo){Pause=true;OGO.SetActive(true);fGo=true;
					if(!PlayGameServices.isSignedIn()){PlayGameServices.authenticate();}
					if(OTA.activeSelf){PlayGameServices.submitScore("YOUR_TIMED_LEADERBOARD_ID",Scorre);}
					else{PlayGameServices.submitScore("YOUR_LEADERBOARD_ID",Scorre);}
				}
				// FindObjectsOfTypeAll also returns inactive GUITextures, which is why each hit
				// also needs activeInHierarchy.
				GUITexture[] MB = Resources.FindObjectsOfTypeAll(typeof(GUITexture)) as GUITexture[];
				foreach(GUITexture Mb in MB)
				{
					if(Input.GetMouseButtonDown(0)&&Mb.HitTest(Input.mousePosition)&&Mb.gameObject.activeInHierarchy)
						{
						switch(Mb.name)
							{
							case "bt_pause":
								// timeScale is set near zero rather than to zero, and Pause also
								// blocks Sapo shots.
								if (!Pause) {Time.timeScale = 0.00000001f; Pause=true;OPause.SetActive(true);}
							break;
								case "bt_backtogame":
									Time.timeScale = 1;Pause=false;OPause.SetActive(false);
								break;
								case "bt_menu":
									Time.timeScale = 1;Pause=false;OPause.SetActive(false);
									// Reloading the current scene runs Start again, which resets
									// GameState, Scorre, sp and Pause.
									Application.LoadLevel(Application.loadedLevel);
								break;
								case "bt_highscores":
										if(!PlayGameServices.isSignedIn()){PlayGameServices.authenticate();}
									PlayGameServices.showLeaderboards();
								break;
								case "bt_exit":
									Application.Quit();
								break;
							}
						
						
						
					}
				}
				break;
		}
	}
}
