/*
 * Runs one timed level. Start resets shared GameManager counters and reads the stored
 * "levelCondiotions" number to pick a countdown, place the truck, parking point and delivery
 * point, and enable that level's objects. Then hideMission starts the clock and shows the
 * controls. Update counts Timer down into "mm:ss" text and calls GameOver near zero; other scripts
 * also call GameOver after setting crashed. The pause, resume, replay, next and menu methods slide
 * UI with iTween and switch Time.timeScale, and those that load a scene set it back to 1 first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SWS;


public class trackGameObjects : MonoBehaviour {

	/// <summary>
	/// While true, Update counts Timer down; hideMission and nofunc set it, and GameOver and
	/// fadeOut clear it.
	/// </summary>
	[HideInInspector]
	public bool starttime;
	
	[HideInInspector]
	public bool pause;

	/// <summary>
	/// Seconds left, set per level in Start; for example, level 2 starts at 60, which shows as
	/// 01:00.
	/// </summary>
	float Timer;
	
	public Text Score;
	
	[HideInInspector]
	public bool replay;

	[HideInInspector]
	public bool startgame;

	float laptime;
	
	string niceTime;
	
	/// <summary>
	/// Indexed by level minus one: Start enables entries 0 to 7 for levels 1 to 8, so at least
	/// eight entries are needed.
	/// </summary>
	public GameObject[] levelB;
	/// <summary>
	/// hideControls and showB change the alpha of entries 0 to 3, so four entries, each with an
	/// Image, are needed.
	/// </summary>
	public GameObject[] Controlls;
	
	[HideInInspector]
	public bool gameOver;
	
	public tk2dTextMesh timetxt;

	[HideInInspector]
	public float tranparancy;

	[HideInInspector]
	public float tranparancy1=1f;

	/// <summary>
	/// Set when the countdown ends; waterGameOver reads it and ignores crashes once it is true.
	/// </summary>
	[HideInInspector]
	public bool timeOver;
	
	/// <summary>
	/// Set by waterGameOver before it calls GameOver; while true, Update's countdown cannot end the
	/// game.
	/// </summary>
	[HideInInspector]
	public bool crashed;

	public GameObject map;
	/// <summary>
	/// Levels 1 and 2 enable entry 1, and levels 5 and 8 enable entry 0.
	/// </summary>
	public GameObject[] mapIcons;
	public GameObject rcccam;

	public GameObject firstCar;
	 public GameObject fadeImg;
	
	
	public GameObject[] playersIcons;

	public Collider col;
	 public GameObject bar;

	int levelCheckPoints;
	bool check;
	public GameObject btn;

	/// <summary>
	/// Level 7 activates one of the first two at random and hands it to the splineMove on "boat3".
	/// </summary>
	public PathManager[] paths;
	// Use this for initialization
	void Start () {
		check = false;
		levelCheckPoints=0;
	
		startgame =false;
		GameManager.Instance.nextLevel=false;

		// Audio stays paused until hideMission reaches showHandle.
		AudioListener.pause = true;

		GameManager.Instance.checkPointCounter=0;
		GameManager.Instance.checkPointCheck=false;

		GameManager.Instance.camCheck=false;
		GameManager.Instance.barLength=0;
		GameManager.Instance.barCheck=false;

		GameManager.Instance.barfull=false;

		timetxt=GameObject.Find("timeTxt").GetComponent<tk2dTextMesh>();
		timetxt.text = "00:00";
		gameOver = false;
		replay=false;
		print("levels"+PlayerPrefs.GetInt("levelCondiotions"));
	
		GameManager.Instance.countBoats=0;

	     hideControls();
			print("parkcounbter0"+GameManager.Instance.parkCounter);
						GameManager.Instance.parkCounter=0;

			starttime=pause=false;
			
			// Each branch for levels 1 to 8 calls hideMission; any other stored value leaves the
			// countdown stopped, audio paused and controls hidden.
			if(PlayerPrefs.GetInt("levelCondiotions") == 1)
			{
				print("FirstLevel");
				Timer=50;
				GameManager.Instance.parkCounter=0;

						mapIcons[1].SetActive(true);

				// Through moveParkingPointandTruckPos, positions are local to the parent and
				// rotations are world angles.
				moveParkingPointandTruckPos("Model_Trucks_Flatbed",new Vector3(157.1f,35.1f,740.9f),new Vector3(0,127.35f,0));

				moveParkingPointandTruckPos("PakingPoint",new Vector3(393.22f,35.51f,587.56f),new Vector3(90f,-54f,0));

				moveParkingPointandTruckPos("DeliveryPoint",new Vector3(633.49f,-50f,362.28f),new Vector3(90f,32.63f,0));

				hideMission();
				
				levelB[0].SetActive(true);
				

		}
		else if(PlayerPrefs.GetInt("levelCondiotions") == 2)
		{
				print("SecondLevel");
				Timer=60;
				hideMission();
				GameManager.Instance.parkCounter=0;

						mapIcons[1].SetActive(true);

				moveParkingPointandTruckPos("Model_Trucks_Flatbed",new Vector3(392.53f,35.1f,585.72f),new Vector3(0,35f,0));
				
				moveParkingPointandTruckPos("PakingPoint",new Vector3(633.49f,36f,362.28f),new Vector3(90f,32.63f,0));
				
				moveParkingPointandTruckPos("DeliveryPoint",new Vector3(633.49f,-50f,362.28f),new Vector3(90f,32.63f,0));
			
				levelB[1].SetActive(true);
				
		}
		else if(PlayerPrefs.GetInt("levelCondiotions") == 3)
		{
				print("thirdLevel");
				Timer=90;
				
				hideMission();
				GameManager.Instance.parkCounter=0;
				moveParkingPointandTruckPos("Model_Trucks_Flatbed",new Vector3(561.1f,35.1f,278f),new Vector3(0,-143.49f,0));
				
				moveParkingPointandTruckPos("PakingPoint",new Vector3(226.8f,31f,770.4f),new Vector3(90f,0,0));
				
				moveParkingPointandTruckPos("DeliveryPoint",new Vector3(633.49f,-50f,362.28f),new Vector3(90f,32.63f,0));
			
				
				levelB[2].SetActive(true);
				
		}
		else if(PlayerPrefs.GetInt("levelCondiotions") == 4)
		{
				print("forthLevel");
				Timer=110;

				hideMission();
				GameManager.Instance.parkCounter=0;
				moveParkingPointandTruckPos("Model_Trucks_Flatbed",new Vector3(-76.2f,35.1f,619f),new Vector3(0,-166.3f,0));
				
				moveParkingPointandTruckPos("PakingPoint",new Vector3(633.49f,-50f,362.28f),new Vector3(90f,32.63f,0));
				
				moveParkingPointandTruckPos("DeliveryPoint",new Vector3(633.49f,-70f,362.28f),new Vector3(90f,32.63f,0));
			
				
				levelB[3].SetActive(true);
				
		}
		else if(PlayerPrefs.GetInt("levelCondiotions") == 5)
		{
				print("forthLevel");
				Timer=100;

				hideMission();

						mapIcons[0].SetActive(true);
				levelB[4].SetActive(true);

				moveParkingPointandTruckPos("Model_Trucks_Flatbed",new Vector3(392.39f,35.1f,585.09f),new Vector3(0,27.96f,0));
				
				moveParkingPointandTruckPos("PakingPoint",new Vector3(633.49f,-50f,362.28f),new Vector3(90f,32.63f,0));
				
				moveParkingPointandTruckPos("DeliveryPoint",new Vector3(553.52f,35.1f,221.99f),new Vector3(90f,32.63f,0));
		}
		else if(PlayerPrefs.GetInt("levelCondiotions") == 6)
		{
				print("fifthLevel");
				Timer=190;
					GameManager.Instance.parkCounter=0;
				hideMission();

				moveParkingPointandTruckPos("Model_Trucks_Flatbed",new Vector3(496f,35.1f,137f),new Vector3(0,27.96f,0));
				
				moveParkingPointandTruckPos("PakingPoint",new Vector3(633.49f,-50f,362.28f),new Vector3(90f,32.63f,0));
				
				moveParkingPointandTruckPos("DeliveryPoint",new Vector3(633.49f,-70f,362.28f),new Vector3(90f,32.63f,0));
			
				
				levelB[5].SetActive(true);

		}
		else if(PlayerPrefs.GetInt("levelCondiotions") == 7)
		{
				print("SeventhLevel");
				Timer=125;
				GameManager.Instance.parkCounter=0;

				levelB[6].SetActive(true);
				hideMission();

			// Random.Range with int bounds excludes the upper one, so rand is 0 or 1.
			int rand=Random.Range(0,2);
			paths[rand].gameObject.SetActive(true);

			GameObject.Find("boat3").GetComponent<splineMove>().SetPath(paths[rand]);

				moveParkingPointandTruckPos("Model_Trucks_Flatbed",new Vector3(176.8f,35.1f,186.2f),new Vector3(0,27.96f,0));
				
				moveParkingPointandTruckPos("PakingPoint",new Vector3(633.49f,-50f,362.28f),new Vector3(90f,32.63f,0));
				
				moveParkingPointandTruckPos("DeliveryPoint",new Vector3(633.49f,-70f,362.28f),new Vector3(90f,32.63f,0));
		}
		else if(PlayerPrefs.GetInt("levelCondiotions") == 8)
		{
			GameManager.Instance.arrowPos=true;
				print("EigthLevel");
				Timer=175;
							GameManager.Instance.parkCounter=0;

				hideMission();

						mapIcons[0].SetActive(true);
				moveParkingPointandTruckPos("Model_Trucks_Flatbed",new Vector3(104.64f,35.1f,249.18f),new Vector3(0,27.96f,0));
				
				moveParkingPointandTruckPos("PakingPoint",new Vector3(633.49f,-50f,362.28f),new Vector3(90f,32.63f,0));
				
				moveParkingPointandTruckPos("DeliveryPoint",new Vector3(64.69f,35f,750.38f),new Vector3(90f,54.10f,0));
			
				
				levelB[7].SetActive(true);
				
		}
		

		// The ad manager hides its banner and prepares the interstitial that menufunc later shows.
		TsAdsManager.HideAdmob();
		TsAdsManager.InitializeAdmobInterstitial();
	}
	

	void moveback()
	{
		
	}

	/// <summary>
	/// Looks the object up by name twice; unlike moveParkarea, which sets both values locally, this
	/// sets rotation in world space.
	/// </summary>
	void moveParkingPointandTruckPos(string name, Vector3 pos, Vector3 rot)
	{
		GameObject.Find(name).transform.localPosition = pos;
		GameObject.Find(name).transform.eulerAngles = rot;
	}

	void moveParkarea(string name, Vector3 pos, Vector3 rot)
	{
		GameObject.Find(name).transform.localPosition=pos;
		GameObject.Find(name).transform.localEulerAngles = rot;
	}
	// Update is called once per frame
	void Update () {

		// Escape loads "2Levels" from any state; timeScale is reset because pause and game over
		// leave it at 0.
		if(Input.GetKey(KeyCode.Escape))
		{
			Time.timeScale=1;

			Application.LoadLevel("2Levels");
		}
		if(starttime)
		{
			Timer -= Time.deltaTime;
			// For Timer 75.4, minutes is 1 and Timer % 60 is 15.4, floored to 15, so the text
			// reads 01:15.
			int minutes = Mathf.FloorToInt(Timer / 60F);
			int seconds = Mathf.FloorToInt(Timer % 60);
			timetxt.text = string.Format("{0:00}:{1:00}", minutes, seconds);
			
			if(Timer==2 && !crashed)
			{
				timeOver=true;
			}
			
		// GameOver clears starttime unless the parking point reports a win.
		if(Timer<=1 && !crashed)
			{

				timeOver=true;
				this.GameOver();
				
			}
		}
	
	}

	/// <summary>
	/// iTween calls this when the GameOver or Crashed panel finishes sliding in; it pauses audio,
	/// shows an ad and freezes the game with timeScale 0.
	/// </summary>
	void stopControlls()
	{
		hideControls();
		AudioListener.pause = true;

		TsAdsManager.ShowUnityAd();

		Time.timeScale=0;
	
	}
	/// <summary>
	/// Does nothing but hide the controls when the "PakingPoint" object's collisionDetector reports
	/// gameWin.
	/// </summary>
	public void GameOver()
	{



		if(!GameObject.Find("PakingPoint").GetComponent<collisionDetector>().gameWin)
		{
			iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 10f,"time", 1f, "easetype", iTween.EaseType.easeInSine));
			iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 10f,"time", 1f, "easetype", iTween.EaseType.easeInSine));
			
			timetxt.color=new Color(1f,1f,1f,0f);
			
			gameOver = true;
			
			// timeOver and crashed pick the panel to slide in, and either panel's tween calls
			// stopControlls on completion.
			if(timeOver)
				iTween.MoveTo(GameObject.Find("GameOver"), iTween.Hash("y", 1f,"time", 1f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "stopControlls", "oncompletetarget", gameObject));
			if(crashed)
				iTween.MoveTo(GameObject.Find("Crashed"), iTween.Hash("y", 1f,"time", 1f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "stopControlls", "oncompletetarget", gameObject));
			
			starttime=false;
			GameManager.Instance.parkCounter=0;

			// Level 1 shows tag1 to tag5 through tagScrript; here they shrink to zero in 0.01 s.
			if(PlayerPrefs.GetInt("levelCondiotions") == 1)
			{
				for(int i=1; i<=5; i++)
				{
					iTween.ScaleTo(GameObject.Find("tag"+i), iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.01f,"easetype", iTween.EaseType.easeInSine));
				}
			}

			
			}
		hideControls();
		
	}
		
		/// <summary>
		/// Starts play: restores timeScale, and slides pause and Timer to local heights 0.33 and
		/// 2.25, the same ones moveControlls uses. It then sets showtag for tagScrript, starts the
		/// countdown, unpauses audio, shows the map, and shows the controls after 0.7 s.
		/// </summary>
		void hideMission()
		{
			startgame=true;
			Time.timeScale=1;
			iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 0.33f,"islocal", true,"time", 1f, "easetype", iTween.EaseType.easeInSine));
			iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 2.25f,"islocal", true,"time", 1f, "easetype", iTween.EaseType.easeInSine));
			
			GameManager.Instance.showtag=true;
			starttime=true;
		
			ShowControls();
			showHandle();
		}
	
	void showHandle()
	{
		AudioListener.pause = false;
		map.SetActive(true);
	}
	/// <summary>
	/// Each call waits 0.15 s, raises the overlay alpha by 0.1 and starts a fresh copy of itself
	/// until alpha reaches 1, about ten steps from 0. It then waits 1 s and starts fadeIn.
	/// WaitForSeconds uses scaled time, so the fade stalls while timeScale is 0.
	/// </summary>
	public IEnumerator fadeOut()
	{
		fadeImg.SetActive(true);
		hideControls();
		starttime=false;
		
		yield return new WaitForSeconds(0.15f);
		
		Color colr=fadeImg.GetComponent<Image>().color;
		tranparancy+=0.1f;
		colr.a=tranparancy;

		
		fadeImg.GetComponent<Image>().color=colr;
		
		
		if(fadeImg.GetComponent<Image>().color.a <1)
		{
			StartCoroutine(fadeOut());
		}
		
		else
		{
				yield return new WaitForSeconds(1);
		
				StartCoroutine(fadeIn());
		}
	}
	
	
	/// <summary>
	/// Mirrors fadeOut, lowering alpha from tranparancy1 by 0.1 every 0.15 s until it is 0 or less,
	/// then hides the overlay.
	/// </summary>
	IEnumerator fadeIn()
	{
		yield return new WaitForSeconds(0.15f);
		
		Color colr=fadeImg.GetComponent<Image>().color;
		tranparancy1-=0.1f;
		colr.a=tranparancy1;
		
		fadeImg.GetComponent<Image>().color=colr;
		
		if(fadeImg.GetComponent<Image>().color.a >0)
		{
			StartCoroutine(fadeIn());
		}
		
		else
		{
			// The two alpha counters return to 0 and 1 only while FadeProcess is still false, and
			// that flag is set here.
			if(!GameManager.Instance.FadeProcess)
			{
				
				GameManager.Instance.FadeProcess=true;
				
				tranparancy=0;
				tranparancy1=1;
				
			}
			
			fadeImg.SetActive(false);
			
		}
	}
	
	/// <summary>
	/// The 0.1 s wait uses scaled time; nextfunc sets timeScale to 1 before starting this, so the
	/// wait can end.
	/// </summary>
	IEnumerator nextleveltime()
	{
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel("2Levels");
	}

	/// <summary>
	/// Changes only image alpha, so the four control objects stay active while hidden.
	/// </summary>
	public void hideControls()
	{
	
		map.SetActive(false);
		
		Controlls[0].GetComponent<Image>().color=new Color(1f,1f,1f,0f);
		Controlls[1].GetComponent<Image>().color=new Color(1f,1f,1f,0f);
		Controlls[3].GetComponent<Image>().color=new Color(1f,1f,1f,0f);
		Controlls[2].GetComponent<Image>().color=new Color(1f,1f,1f,0f);
		
	}
	
	
	IEnumerator hideWheel()
	{
		yield return new WaitForSeconds(0.2f);
		
	}
	
	
	/// <summary>
	/// Reverse of hideControls, reached through the 0.7 s Invoke in ShowControls.
	/// </summary>
	void showB(){
		
		map.SetActive(true);
		
		Controlls[0].GetComponent<Image>().color=new Color(1f,1f,1f,1f);
		Controlls[1].GetComponent<Image>().color=new Color(1f,1f,1f,1f);
		Controlls[3].GetComponent<Image>().color=new Color(1f,1f,1f,1f);
		Controlls[2].GetComponent<Image>().color=new Color(1f,1f,1f,1f);
		
	}
	
	/// <summary>
	/// Loads "3gamePlay" without changing the stored level number, so the same level is read again.
	/// </summary>
	void replayfunc()
	{
		Time.timeScale=1;
		
		GameManager.Instance.parkCounter=0;
		GameManager.Instance.showForkLiftBtn=false;
		print("parkcounbter1"+GameManager.Instance.parkCounter);
		replay=true;

		Application.LoadLevel("3gamePlay");
	}


	/// <summary>
	/// The nextLevel flag keeps repeated calls from advancing the level more than once, so level 3
	/// becomes 4 just once; Start clears the flag again.
	/// </summary>
	void nextfunc()
	{
		Time.timeScale=1;
			
		if(!GameManager.Instance.nextLevel)
		{
		
			int count=PlayerPrefs.GetInt("levelCondiotions");
			count ++;
			PlayerPrefs.SetInt("levelCondiotions",count);
			
			GameManager.Instance.nextLevel=true;
		}
		StartCoroutine(nextleveltime());
	}
	
	/// <summary>
	/// Ignored when already paused or once the game has ended by time-out or crash.
	/// </summary>
	void pausetime(){

		if(pause==false && !timeOver && !crashed)
		{
			AudioListener.pause = true;
			
			iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 10.0f,"time", 1f, "easetype", iTween.EaseType.easeInSine));
			iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 10.0f,"time", 1f, "easetype", iTween.EaseType.easeInSine));

			iTween.MoveTo(GameObject.Find("Resume"), iTween.Hash("y", 0.4f,"time", 0.1f, "islocal",true, "easetype", iTween.EaseType.easeInSine));

			if(PlayerPrefs.GetInt("levelCondiotions") == 1)
			{
				for(int i=1; i<=5; i++)
				{
					iTween.ScaleTo(GameObject.Find("tag"+i), iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.01f,"easetype", iTween.EaseType.easeInSine));
				}
			}

			// The freeze comes 0.5 s of game time later, and waitforPause checks pause again
			// before applying it.
			StartCoroutine(waitforPause());
			pause=true;
			hideControls();
			
			}
		
		
		
	}

	IEnumerator waitforPause()
	{
		yield return new WaitForSeconds(0.5f);
		// A resume within the 0.5 s leaves time running.
		if(pause)
			Time.timeScale=0;
	}
	
	/// <summary>
	/// Slides Resume away and restores timeScale at once; audio, pause and Timer return only when
	/// that 1 s tween completes and calls moveControlls.
	/// </summary>
	void resumefunc(){

		if(pause)
		{
			pause=false;
			
			
			iTween.MoveTo(GameObject.Find("Resume"), iTween.Hash("y", 12f,"time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInSine, "oncomplete", "moveControlls", "oncompletetarget", gameObject));
			
			ShowControls();
			
			
			
			Time.timeScale=1;
		}
		
	}
	
	void moveControlls()
	{
		AudioListener.pause = false;
		
		iTween.MoveTo(GameObject.Find("pause"), iTween.Hash("y", 0.33f,"time", 0.1f, "islocal", true,"easetype", iTween.EaseType.easeInSine));
		iTween.MoveTo(GameObject.Find("Timer"), iTween.Hash("y", 2.25f,"time", 0.1f, "islocal", true,"easetype", iTween.EaseType.easeInSine));
		
	}
	
	/// <summary>
	/// Restores timeScale, shows the interstitial prepared in Start, shows the banner again and
	/// loads "1MainMenu"; menufunc1 does the same.
	/// </summary>
	void menufunc(){
		Time.timeScale=1;

		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.VisibleAdmob();
		Application.LoadLevel("1MainMenu");
		
	}
	
	void menufunc1(){

	
		Time.timeScale=1;
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.VisibleAdmob();
		Application.LoadLevel("1MainMenu");
	}
	
	/// <summary>
	/// Application.Quit has no effect in the editor.
	/// </summary>
	void yesfunc(){
		Application.Quit();
	}
	
	/// <summary>
	/// Slides "MainBox" to y 12 after 0.5 s and restarts the countdown and controls, leaving
	/// timeScale as it is.
	/// </summary>
	void nofunc(){
		iTween.MoveTo(GameObject.Find("MainBox"), iTween.Hash("y",12f,"time", 1f,"delay", 0.5f,"easetype", iTween.EaseType.easeInSine));
		
		ShowControls();
		starttime=true;
		
	}
	
	/// <summary>
	/// Invoke runs on scaled time, so while timeScale is 0 showB waits until time runs again.
	/// </summary>
	public void ShowControls(){
		
		
		
		Invoke("showB", 0.7f);
	}
}
