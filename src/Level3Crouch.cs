/*
 * Scripts a rescue. On trigger entry the civilian stops and pleads, and three seconds later walks
 * toward Point1. Once it is there and the player comes within 2 units, a cutscene camera follows
 * it to Point2, where it crouches. After 18 seconds control returns to the player and
 * ScriptSpawner2 is switched on. The flags updatecheck, check2 and StopTriggerEnter gate each
 * stage.
 */
using UnityEngine;
using UnityEngine.UI;
public class Level3Crouch : MonoBehaviour {

	// Use this for initialization
	public GameObject Civilian;
	public GameObject Player;
	public GameObject FPSMAiunPlayer;
	public GameObject Point1;
	public GameObject Point2;
	public GameObject Point3;
	public GameObject FadeOutPanel;
	public bool updatecheck;
	float playerCiviliandis;
	public GameObject Cutscenecamera;
	public GameObject camerapoint;
	public GameObject GoToSoldierpointLight;
	public GameObject ScriptSpawner2;
	public Text SimpleText;
	public GameObject CivilianHelpPanel;
	public GameObject SoldierHelpPanel;
	public AudioSource googo;
	public AudioClip Soundd;
	bool check2;
	public GameObject Light;
	bool StopTriggerEnter;
	void Start () {
		
	}
	void clearText()
	{
		CivilianHelpPanel.SetActive (false);
		SimpleText.text = string.Empty;
	}
	void Update () {
		// Measured every frame, but only read inside the updatecheck stage.
		playerCiviliandis = Vector3.Distance (Civilian.transform.position, Player.transform.position);
		Debug.Log ( "dd 2" +Vector3.Distance  (Civilian.transform.position, Point2.transform.position));
		// updatecheck turns on 12 seconds after the walk starts, from STopCheck.
		if (updatecheck == true) 
		{
			
			Debug.Log ("dd "+ Vector3.Distance  (Civilian.transform.position, Player.transform.position));
				if(Vector3.Distance  (Civilian.transform.position, Point1.transform.position)<2f)
				{
					Civilian.GetComponent<Animator> ().SetBool ("walk",false);
					Civilian.GetComponent<Animator> ().SetBool ("idle",true);
					if (playerCiviliandis<2f)
					{
						FadeOutPanel.SetActive (true);
						// Clearing updatecheck here means the cutscene is queued once, not every
						// frame.
						updatecheck = false;
						Invoke ("CutScene", 2f);
						googo.PlayOneShot (Soundd);

					}
					GoToSoldierpointLight.SetActive (true);
				}
	}

		if (check2 == true) {
			// The step is 0.03 units per frame, not scaled by Time.deltaTime, so at 60 frames a
			// second the camera moves about 1.8 units per second.
			Cutscenecamera.transform.position = Vector3.MoveTowards(Cutscenecamera.transform.position,camerapoint.transform.position,0.03f);

	Cutscenecamera.transform.LookAt (Civilian.transform.position);
		if(Vector3.Distance  (Civilian.transform.position, Point2.transform.position)<1f)
		{
			Civilian.GetComponent<Animator> ().SetBool ("crouch",true);
				Civilian.GetComponent<Animator> ().SetBool ("walk",false);
				// Ending check2 stops the camera following once the civilian has crouched.
				check2 = false;
}
		}
		

	}

	void OnTriggerEnter(Collider col)
	{
		// StopTriggerEnter, set in StartWalking, keeps later entries from restarting the plea.
		if(col.gameObject.tag=="Player" && StopTriggerEnter == false)
		{
			Civilian.GetComponent<Animator> ().SetBool ("injuredstop",true);
			FadeOutPanel.SetActive (true);
			Invoke ("StartWalking", 3f);
			CivilianHelpPanel.SetActive (true);

			SimpleText.text = "Sargent Please save me from these Bastards...";
			Invoke ("clearText", 3f);
			Light.SetActive (false);
		
		}
	
	}

	void StartWalking()
	{
		StopTriggerEnter = true;
		Invoke ("STopCheck", 12f);
		Civilian.GetComponent<Animator> ().SetBool ("walk",true);
		Civilian.GetComponent<UnityEngine.AI.NavMeshAgent> ().SetDestination (Point1.transform.position);
	
	}

	void STopCheck()
	{
		updatecheck = true;
	}

	void CutScene()
	{
		SoldierHelpPanel.SetActive (true);
		FPSMAiunPlayer.SetActive (false);
		Cutscenecamera.SetActive (true);
		Cutscenecamera.transform.LookAt (Civilian.transform.position);
		Civilian.GetComponent<Animator> ().SetBool ("walk",true);
		Civilian.GetComponent<Animator> ().SetBool ("idle",false);
		Civilian.GetComponent<UnityEngine.AI.NavMeshAgent> ().SetDestination (Point2.transform.position);
		check2 = true;

		Invoke ("TurnPlayerOn", 18);
		GoToSoldierpointLight.SetActive (false);
	}

	void TurnPlayerOn()
	{
		SoldierHelpPanel.SetActive (false);
		FadeOutPanel.SetActive (true);
		FPSMAiunPlayer.SetActive (true);
		Cutscenecamera.SetActive (false);
		ScriptSpawner2.SetActive (true);
	}
}
