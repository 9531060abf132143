/*
 * Each time the object is enabled, a short cutscene plays. The first-person player is hidden and
 * the civilian walks by NavMeshAgent to Point4 while the cutscene camera follows it. Update
 * switches the civilian to crouching once it is within 2 units of Point4. After a fixed 8 seconds,
 * CutscenecameraOff hands control back to the player and activates Wave3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level3OnEnabelPoint : MonoBehaviour
{
	public GameObject Civilian;
	public GameObject Player;
	public GameObject FPSMAinPlayer;
	public GameObject Point4;
	public GameObject FadeOutPanel;
	public bool updatecheck;
	float playerCiviliandis;
	public GameObject Cutscenecamera;
	public GameObject camerapoint;
	bool check2= true;
	public GameObject Wave3;
	void Start ()
	{
	}

	void OnEnable ()
	{
		FPSMAinPlayer.SetActive (false);
		FadeOutPanel.SetActive (true);
		check2 = true;
		Civilian.GetComponent <Animator> ().SetBool ("crouch", false);
		Civilian.GetComponent <Animator> ().SetBool ("walk", true);
		Civilian.GetComponent <UnityEngine.AI.NavMeshAgent> ().SetDestination (Point4.transform.position);
		Cutscenecamera.SetActive (true);
		// This timer does not wait for the civilian to arrive, so control can return before the
		// civilian crouches.
		Invoke ("CutscenecameraOff", 8f);

	}

	void Update(){
		// check2 is set again on each enable, so every cutscene ends with the civilian crouching.
		if (check2) {
			Cutscenecamera.transform.LookAt (Civilian.transform.position);
			if ((Vector3.Distance (Civilian.transform.position, Point4.transform.position)) < 2) {
				Civilian.GetComponent <Animator> ().SetBool ("crouch", true);
				Civilian.GetComponent <Animator> ().SetBool ("walk", false);
				check2 = false;
			}
		}
	}
	void CutscenecameraOff(){
		Cutscenecamera.SetActive (false);
		FPSMAinPlayer.SetActive (true);
		Wave3.SetActive (true);
	}
}
