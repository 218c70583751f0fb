/*
 * Runs one shooter whose life bar empties over NTotalLife seconds, scaled by the shared sp;
 * running out kills it and decrements Game.sp. A click plays the shot, and 0.3 s later Shot
 * raycasts up to 2 units from ShotPoint along Dir. A target named like cor is destroyed, refilling
 * life and scoring; any other target is destroyed and kills this shooter. In the tutorial, the bar
 * shows the fixed TutoLife frame, death by time is off, and hits drive Game's animator instead.
 */
using UnityEngine;

public class Sapo : MonoBehaviour {

	public bool StartG;
	//sapo color
	public string cor;

	public GameObject ShotPoint;
	public Vector2 Dir;
	Animator animator;
	public float LifeTime;
	public GameObject Life;
	public Sprite[] Bar;
	public float TotalLife= 100.0F;
	public float NTotalLife= 100.0F;
	public float fShot;

	public float TutoLife=4;
	/// <summary>
	/// Starts true, so the shooter stays inert until StartG or Reset arms it.
	/// </summary>
	bool Morreu= true;
	// Use this for initialization
	void Start () {
		animator =GetComponent<Animator> ();

	}
	public void Reset()
	{
		Debug.Log("Reset");
		LifeTime = Time.time;
		Morreu=false;
		animator.SetBool("Morreu",false);
	}
	void StartGame()
	{
		animator.SetTrigger("Start");
		LifeTime = Time.time;
		Morreu=false;
	}
	// Update is called once per frame
	void Update () {
		if(!Morreu)
		{
			// With sp 3 of 6, a TotalLife of 100 gives 50 s.
			NTotalLife=TotalLife*(Game.sp/6.0F);
			if(!Game.tuto)
			{
				// Frame is (Length-1)*elapsed/life: 11 sprites, 30 of 100 s gives frame 3; past
				// the end, or no life left once sp is 0, stays on the last one.
				if(NTotalLife>0&&Mathf.FloorToInt(((Bar.Length-1))*((Time.time-LifeTime)/NTotalLife))<=Bar.Length-1){
				Life.GetComponent<SpriteRenderer>().sprite =Bar[Mathf.FloorToInt(((Bar.Length-1))*((Time.time-LifeTime)/NTotalLife))];
			}else{Life.GetComponent<SpriteRenderer>().sprite =Bar[Bar.Length-1];}
			}else{Life.GetComponent<SpriteRenderer>().sprite =Bar[Mathf.FloorToInt(TutoLife)];
			}
		}
		if(StartG){StartGame();StartG=false;}
		if(Time.time-LifeTime>NTotalLife&&!Morreu&&!Game.tuto){Game.sp--;animator.SetBool("Morreu",true);Morreu=true;}

	}

	void OnMouseDown() {
		// fShot keeps a one-second gap between shots.
		if(!Morreu&&!Game.Pause&&Time.time>fShot)
		{animator.SetTrigger("shot");fShot=Time.time+1.0F;Invoke("Shot",0.3f);
		}

}

	void Shot(){
		RaycastHit2D RH =  Physics2D.Raycast(ShotPoint.transform.position, Dir ,2);
		 if( RH.collider != null )
		{
			if(RH.collider.gameObject.name == cor)
			{
				if(!Game.tuto){
					// Destroy takes effect at the end of the frame, so clearing the name at once
					// stops another shot this frame from matching it.
					Destroy(RH.collider.gameObject);RH.collider.gameObject.name=string.Empty;
				LifeTime = Time.time;
				Game.ADDScorre();
				}else{Game.animator.SetTrigger("Kill");  Game.ADDScorre();}}
			else{
				if(!Game.tuto){
					Destroy(RH.collider.gameObject);RH.collider.gameObject.name=string.Empty;
					Game.sp--;animator.SetBool("Morreu",true);Morreu=true;}
				else{if(this.name=="SAPO R"){Game.animator.SetTrigger("Kill2");animator.SetBool("Morreu",true);}}
			}
		}
	}
}
