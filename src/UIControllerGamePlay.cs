/*
 * Drives the gameplay HUD and the flow of a level. Awake and OnEnable read PlayerPrefs to pick the
 * mode: Campaign3 of 2 activates only the selected level object and moves the player there, and
 * any other value enables the wave spawner and a random layout. Start resets the static flags,
 * sets a 420 s clock and queues the typed objective text. The end of that text calls
 * OffObjectivePanel, which clears StopUpdate so Update begins the countdown and the death checks.
 * GameManager maps the static pause, gameOver and missionComplete flags to panels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson; 
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using BeautifyEffect;

public class UIControllerGamePlay : MonoBehaviour {
	public GameObject PausePanel;
	public GameObject playerPanel;
	public GameObject ObjectivePanel;
	private GameObject Player;
	public static int TotalEnemies;
	public static int NewTotalEnemies;

	private bool isMissionCompleted;

	public static bool pause;
	public static bool gameOver;
	public static bool missionComplete;
	public static string strGameOverReason;
	public static float healthValue;

	public GameObject loadingPanel;
	public GameObject GamePlayPanel;
	public GameObject GameOverPanel;
	public GameObject MissionCompletePanel;
	public Text missionBonusText;
	public Text timeBonusText;
	public Text totalScoreText;
	public Text timeText;
	public Text enemiesText;
	public bool StopUpdate;
	private bool isMissionCompleteApear;

	private int remain;

	public Image healthImg;
	public bool IsAdShown;
	public int MinEnemies = 5;
	public int Cam3MinEnemies = 6;
	public GameObject MainCam;
	public GameObject SettingPanel;
	public GameObject SoftButton;
	public GameObject NormalButton;
	public GameObject HardButton;
	public GameObject Light;
	public Beautify oka;

	public GameObject SoftTick;
	public GameObject NormalTick;
	public GameObject HardTick;

	public GameObject[] LevelsCamPaign3;
	public GameObject[] SniperEnemyPos;
	public GameObject[] EnemyPrefab;
	public GameObject[] EnemyPos;
	public static int spawn2;
	public static int spawn2Campaign3;
	private int spawneri;
	private int AgainSpawn;
	public static int counter;
	private bool StopEnemyCountForWhilecheck;

	public GameObject waveSpawnerObj;
	public GameObject[] UnLimitedLevelPositions;
	public GameObject[] UnLimitPlayerPositions;
	public GameObject[] CampaignPlayerPositions;

	public GameObject FPSMain;

	/// <summary>
	/// Grows one letter at a time in the typing coroutines and is copied into objectiveText on each
	/// Update.
	/// </summary>
	private string currentWord = string.Empty;
	public float letterPause = 0.1f;

	public string[] message;
	public string[] Newmessage;
	public Text objectiveText;
	public bool stopstart;
	public int Messageincrement;
	public GameObject Level3Campagnin;
	public AudioSource Audio_;
	public AudioClip[] Clips;
	public AudioSource GamePlay;

	public int settinggs;
	/// <summary>
	/// Seconds left on the level clock, kept static so level scripts can overwrite it. Start sets
	/// it to 420, and Update counts it down and formats it.
	/// </summary>
	public static float timeCount = 120.0f;
	void Start() {
		counter = 0;
		Advertisement.Initialize ("YOUR_GAME_ID", false);
		Player = GameObject.Find("FPS Player");
		TotalEnemies = (GameObject.FindGameObjectsWithTag("Flesh")).Length;
		print("Total " + TotalEnemies);
		healthValue = 1f;
		Time.timeScale = 1f;
		pause = false;
		gameOver = false;
		missionComplete = false;
		isMissionCompleteApear = false;
		PlayerPrefs.SetInt("missionComplete", 0);
		MainCam = GameObject.FindGameObjectWithTag("MainCamera");
		timeCount = 60.0f * 7;
		if (PlayerPrefs.GetInt ("SelectedLevelCompaign2") == 0) {
			Audio_.PlayOneShot (Clips [0]);

		}
		if (!stopstart) {
			Invoke ("StartTypingText", 2f);
		}
	}

	void StartTypingText()
	{
		StartCoroutine (TypeText ());


	}

	void StartConvTypingText()
	{
		StartCoroutine (TypingText ());
	}

	void StopEnemyCountForWhilecheckFun()
	{
		StopEnemyCountForWhilecheck = true;
	}

	void OnEnable()
	{
		// Keeps the countdown and death checks in Update off until the objective text has been
		// typed and OffObjectivePanel clears this flag.
		StopUpdate = true;
		ObjectivePanel.SetActive (true);
		spawn2 = PlayerPrefs.GetInt ("SelectedLevelCompaign3");

		// Sets the mode 1 target shown in the enemy text: the saved level index plus MinEnemies,
		// so level 3 with the default 5 gives 8.
		spawn2+=MinEnemies;
		Debug.Log ("spawn2 " + spawn2);

		if (PlayerPrefs.GetInt ("Campaign3") == 2) {
			spawn2Campaign3 = PlayerPrefs.GetInt ("SelectedLevelCompaign2");
			Debug.Log ("spawn2Campaign3 " + spawn2Campaign3);
			// Uses the saved index before the offset below, so it must be valid in both
			// CampaignPlayerPositions and LevelsCamPaign3.
			FPSMain.transform.position = CampaignPlayerPositions[spawn2Campaign3].transform.position;

			for (int i = 0; i < LevelsCamPaign3.Length; i++) 
			{
				if (i == spawn2Campaign3) 
				{
					LevelsCamPaign3 [i].SetActive (true);
				} 
				else 
				{
					LevelsCamPaign3 [i].SetActive (false);
				}
			}
			// Levels 0 to 6 add Cam3MinEnemies and later levels add 11; with the default 6, level
			// 2 gives 8 and level 8 gives 19.
			if (spawn2Campaign3 <= 6) {
				spawn2Campaign3 += Cam3MinEnemies;
			} 
			else 
			{
				spawn2Campaign3 += 11;
			}
			waveSpawnerObj.SetActive (false);
			// OnEnable runs after Awake, so this replaces the true that Awake sets for this mode.
			StopEnemyCountForWhilecheck = false;
		} else 
		{
			waveSpawnerObj.SetActive (true);
			StopEnemyCountForWhilecheck = false;
			// The integer Range excludes its upper bound, and the same index picks the player
			// position, so both arrays need matching lengths.
			int layoutIndex =	UnityEngine.Random.Range (0, UnLimitedLevelPositions.Length);
			UnLimitedLevelPositions [layoutIndex].SetActive (true);
			FPSMain.transform.position = UnLimitPlayerPositions [layoutIndex].transform.position;
		}
	}
	void Awake()
	{
		spawn2 = PlayerPrefs.GetInt ("SelectedLevelCompaign3");

		spawn2 += MinEnemies;
		Debug.Log ("spawn2 " + spawn2);
		if (PlayerPrefs.GetInt ("Campaign3") == 2) {
			waveSpawnerObj.SetActive (false);
			StopEnemyCountForWhilecheck = true;
		}
		else {
			waveSpawnerObj.SetActive (true);
			StopEnemyCountForWhilecheck = false;

		}
	}

	IEnumerator TypeText()
	{
		
		Audio_.Play ();
		foreach (char letter in message[PlayerPrefs.GetInt("SelectedLevelCompaign2")].ToCharArray())
		{
			currentWord += letter;
			// This matches only on the final letter, provided currentWord started empty; at that
			// point the panel closes 1 s later and the voice audio stops.
			if (currentWord.Length == message[PlayerPrefs.GetInt("SelectedLevelCompaign2")].Length) 
			{
				Invoke ("OffObjectivePanel", 1f);
				Audio_.Stop ();
			}
			else
			{
				Time.timeScale = 1f;
			}
			// Waits one frame, then letterPause seconds of scaled time, before adding the next
			// letter.
			yield return 0;
			yield return new WaitForSeconds (letterPause);
		}
		if (PlayerPrefs.GetInt("LevelAi") == 1) 
		{
			// The new coroutine runs only up to its 4 s wait here, so it reads Messageincrement
			// after the next line has set it to 1.
			StartCoroutine (TypingText ());
			Messageincrement = 1;
		}
	}
		
	public void CurrentWordNull()
	{
		currentWord = null;
	}

	public void OffObjectivePanel()
	{
		ObjectivePanel.SetActive (false);
		GamePlay.Play ();
		StopUpdate = false;
	}
	void Update() {

		healthImg.fillAmount = healthValue;

		timeBonusText.text = MissionCompleted.timeBonus +"";
		missionBonusText.text = MissionCompleted.missionCompleteBonus+"";
		totalScoreText.text = PlayerPrefs.GetInt ("Cash") + "";


		string cTimeCount = null;
		// Truncates to whole seconds, so 125.7 gives 2 minutes and 5 seconds, shown as "02:05";
		// minutes always get one leading zero.
		int seconds = (int)timeCount % 60;
		int mints = (int)timeCount / 60;

		if(seconds<10){
			cTimeCount = "0"+mints+":0"+seconds;
		}else{
			cTimeCount = "0"+mints+":"+seconds;
		}
		timeText.text = cTimeCount + "";



		// Mode 2 shows the campaign target and mode 1 the level target, each before the slash with
		// counter after it; other modes leave the text as it is.
		if (PlayerPrefs.GetInt ("Campaign3") == 2) 
		{
			enemiesText.text = spawn2Campaign3 +"/" + counter + "";
		} if (PlayerPrefs.GetInt ("Campaign3") == 1) 
		{
			enemiesText.text = spawn2 +"/" + counter + "";
		}

		// The Invoke is queued again on each frame while no Flesh-tagged object remains, and
		// ShowMissionComplete cancels the rest when it first runs.
		if (StopEnemyCountForWhilecheck) {
			if ((GameObject.FindGameObjectsWithTag ("Flesh")).Length == 0) {
				Invoke ("ShowMissionComplete", 2f);
			}
		}
		objectiveText.text = currentWord;
		GameManager();

		if (!StopUpdate)
		{
			// The clock can dip just below 0 for one frame before this branch clamps it, zeroes
			// hit points and shows game over.
			if (timeCount >= 0){
				timeCount -= Time.deltaTime;

			}else{
				timeCount = 0;
				Player.GetComponent<FPSPlayer>().hitPoints = 0;
				GameOverPanel.SetActive (true);
				StopUpdate = true;
			}

		// Hit points at or below 0.97 count as death. The ad request is queued 0.25 s later, and
		// StopUpdate turns off both checks on later frames.
		if (Player.GetComponent<FPSPlayer>().hitPoints <= 0.97f){
			Player.GetComponent<FPSPlayer>().hitPoints = 0;
				Invoke ("go_unity_call", 0.25f);
			StopUpdate = true;

			print("MArgYaa");
			GameOverPanel.SetActive (true);
		}
		}
	}

	/// <summary>
	/// Advances the saved level index for the active mode, then reloads the current scene. Mode 1
	/// uses SelectedLevelCompaign3 and every other mode uses SelectedLevelCompaign2.
	/// </summary>
	public void NextButton()
	{
	
		Debug.Log ("Campaign3 " + PlayerPrefs.GetInt ("Campaign3"));
		Time.timeScale = 1f;

		if (PlayerPrefs.GetInt ("Campaign3") == 1) 
		{
			int level = PlayerPrefs.GetInt ("SelectedLevelCompaign3");
			PlayerPrefs.SetInt ("SelectedLevelCompaign3", level + 1);
			Application.LoadLevel (Application.loadedLevel);
		} 
		else 
		{
			int Level = PlayerPrefs.GetInt ("SelectedLevelCompaign2");
			PlayerPrefs.SetInt ("SelectedLevelCompaign2", Level + 1);
			Application.LoadLevel (Application.loadedLevel);
		}

	}

	private void ShowMissionComplete()
	{
		CancelInvoke("ShowMissionComplete");

		MissionCompletePanel.SetActive(true);
		Time.timeScale = 0f;
		if (!IsAdShown) 
		{
			IsAdShown = true;
			// Called at once: a timed Invoke would never come due at timeScale 0.
			go_unity_call ();
		}
		StopUpdate = true;
	}
	void go_unity_call()
	{ 
		StartCoroutine(ShowAdWhenReady());
	} 


	/// <summary>
	/// Makes the same once-only ad request as ShowMissionComplete, but queued 0.05 s later and
	/// without pausing time.
	/// </summary>
	private void ShowGameOver()
	{
			CancelInvoke("ShowGameOver");
			if (!IsAdShown) 
			{
				IsAdShown = true;
				Invoke ("go_unity_call", 0.05f);
			}
			GameOverPanel.SetActive (true);
			Debug.Log ("Not Sniper");
	}

	public void Home()
	{
		SceneManager.LoadScene ("MainMenu");
	}

	public void Resume()
	{
		Time.timeScale = 1f;
		PausePanel.SetActive (false);
	}

	public void Retry()
	{
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1f;
	}

	public void PauseBtnFunction()
	{
		// The ad coroutine polls with yield null, which keeps running each frame while timeScale
		// is 0.
		StartCoroutine(ShowAdWhenReady());
		Time.timeScale = 0f;
		PausePanel.SetActive (true);
	}

	// Manages the game states
	private void GameManager() {
		// The flags are checked in priority order: pause wins over gameOver, which wins over
		// missionComplete. isMissionCompleteApear makes the complete dialogue queue only once.
		if (pause) {
			PausePanel.SetActive(true);
		} else if (gameOver) {
			PausePanel.SetActive(false);
			GamePlayPanel.SetActive(false);
			GameOverPanel.SetActive(true);
		}else if (missionComplete) {
			PausePanel.SetActive(false);
			GamePlayPanel.SetActive(false);

			if (!isMissionCompleteApear) {
				isMissionCompleteApear = true;
				Invoke("MissionCompleteDialogueApear", 1f);
			}

		}
	}

	private void MissionCompleteDialogueApear() {
		MissionCompletePanel.SetActive(true);
	}
	public void BackSettingButton()
	{
		Time.timeScale = 1f;
		SettingPanel.SetActive (false);
	}
	public void SettingFun()
	{
		Time.timeScale = 0f;
		SettingPanel.SetActive (true);
	}

	/// <summary>
	/// Each of the three presets sets the far clip to 100, 200 or 300, uses Beautify only on Hard,
	/// and shows just its own tick.
	/// </summary>
	public void SoftFun()
	{
		Light.SetActive (false);
		MainCam.GetComponent<Camera> ().farClipPlane = 100f;
		oka.GetComponent<Beautify> ().enabled = false;
		SoftTick.SetActive (true);
		NormalTick.SetActive (false);
		HardTick.SetActive (false);
	}

	public void NormalFun()
	{
		Light.SetActive (true);
		MainCam.GetComponent<Camera> ().farClipPlane = 200f;
		oka.GetComponent<Beautify> ().enabled = false;
		SoftTick.SetActive (false);
		NormalTick.SetActive (true);
		HardTick.SetActive (false);
	}


	public void HardFun()
	{
		Light.SetActive (true);
		MainCam.GetComponent<Camera> ().farClipPlane = 300f;
		oka.GetComponent<Beautify> ().enabled = true;
		SoftTick.SetActive (false);
		NormalTick.SetActive (false);
		HardTick.SetActive (true);
	}

	IEnumerator TypingText()
	{
		currentWord = null;
		yield return new WaitForSeconds (4f);
		// With LevelAi 3, steps 0 to 2 play clips 4 to 6 before the text is typed.
		if (PlayerPrefs.GetInt ("LevelAi") == 3) 
		{
			if (Messageincrement == 0) 
			{
				Audio_.PlayOneShot (Clips [4]);
			}
			if (Messageincrement == 1) 
			{
				Audio_.PlayOneShot (Clips [5]);
			}
			if (Messageincrement == 2) 
			{
				Audio_.PlayOneShot (Clips [6]);
			}
		}
		ObjectivePanel.SetActive (true);
		foreach (char letter in Newmessage[Messageincrement].ToCharArray()) 
		{
			
			currentWord += letter;
			if (currentWord.Length == Newmessage[Messageincrement].Length) {
				Invoke ("OffObjectivePanel", 1f);
				// Pauses the game once the final letter is shown and resumes it on any other
				// letter.
				Time.timeScale = 0f;
			} 
			else 
			{
				Time.timeScale = 1f;
			}
			yield return 0;
			yield return new WaitForSeconds (letterPause);
		}
		// With LevelAi 7, steps 4 and 7 chain straight into steps 5 and 8 after 1 s. Setting 5
		// after the check for 4 cannot trigger the check for 7.
		if (PlayerPrefs.GetInt ("LevelAi") == 7) 
		{
			if (Messageincrement == 4) {
				currentWord = null;
				Invoke ("StartConvTypingText", 1f);
				Messageincrement = 5;
			}
			if (Messageincrement == 7) {
				currentWord = null;
				Invoke ("StartConvTypingText", 1f);
				Messageincrement = 8;
			}
		}
	}
	/// <summary>
	/// Polls the ad service each frame until an ad is ready, then shows it.
	/// </summary>
	IEnumerator ShowAdWhenReady() {
		while (!Advertisement.IsReady ()) {
			yield return null;
		}
		Advertisement.Show();
	}
}
