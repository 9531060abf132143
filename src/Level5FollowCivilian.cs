/*
 * Runs an escort sequence. When the player enters the trigger, the light goes off, and three
 * seconds later StartWalking starts the spawner and sets updatecheck. From then on, Update moves
 * the civilian toward the second-last point only while the player stays close. Otherwise the
 * civilian idles and a repeating "follow me" panel prompts the player. LevelComplete ends the
 * sequence once the player is near and CivilianLastPoint is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level5FollowCivilian : MonoBehaviour
{
	public GameObject Civilian;
	public GameObject Player;
	public GameObject CivilianLastPoint;
	public GameObject Civilian2ndLastPoint;
	public GameObject spawner;
	public GameObject FadeOutPanel;
	public bool updatecheck;
	float playerCiviliandis;
	float Civiliand2ndpointdis;
	public GameObject FollowMePanel;
	 bool invokecheck;
	public GameObject LevelCompletePanel;
	public GameObject Light;
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		playerCiviliandis = Vector3.Distance (Civilian.transform.position, Player.transform.position);
		Civiliand2ndpointdis = Vector3.Distance (Civilian.transform.position, Civilian2ndLastPoint.transform.position);
		// The distances above are refreshed every frame, even before the sequence starts, so
		// LevelComplete always reads the latest values.
		if (updatecheck) {
			// For example, with the player 10 units away and the civilian 5 units from the point,
			// it walks. At 20 units, or within 3 of the point, it stops.
			if (playerCiviliandis < 16 && Civiliand2ndpointdis > 3) {
				Civilian.GetComponent <Animator> ().SetBool ("walk", true);
				Civilian.GetComponent <Animator> ().SetBool ("idle", false);
				Civilian.GetComponent <UnityEngine.AI.NavMeshAgent> ().enabled = true;
				Civilian.GetComponent <UnityEngine.AI.NavMeshAgent> ().SetDestination (Civilian2ndLastPoint.transform.position);
				// A new LevelComplete is scheduled on every frame of either branch, so the
				// completion check keeps being retried for as long as updatecheck is true.
				Invoke ("LevelComplete", 3f);
			} else {
				Civilian.GetComponent <UnityEngine.AI.NavMeshAgent> ().enabled = false;
				Civilian.GetComponent <Animator> ().SetBool ("walk", false);
				Civilian.GetComponent <Animator> ().SetBool ("idle", true);
				Invoke ("LevelComplete", 5f);
				// invokecheck becomes true inside wait, so the repeating prompt is set up once
				// rather than on every idle frame.
				if (!invokecheck) {
					Invoke ("wait", 0.01f);
				}
			}
		}
	}

	void wait ()
	{
		// The panel first reappears 7 seconds in and then every 10 seconds. Each showing is hidden
		// 4 seconds later by waiting.
		InvokeRepeating ("wait2", 7f, 10f);
		Debug.Log ("repeating");
		FollowMePanel.SetActive (true);
		StartCoroutine (waiting ());
		invokecheck = true;

	}

	void wait2 ()
	{
		Debug.Log ("repeating2");
		FollowMePanel.SetActive (true);
		StartCoroutine (waiting ());

	}

	IEnumerator waiting ()
	{
		yield return new WaitForSeconds (4f);
		FollowMePanel.SetActive (false);
	}
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player") {
			FadeOutPanel.SetActive (true);
			Invoke ("StartWalking", 3f);
			Light.SetActive (false);
		}
	}
	void LevelComplete ()
	{
		if (playerCiviliandis < 6 && CivilianLastPoint.activeSelf) {
			// Cancels every pending Invoke on this component, including the wait2 repeat and the
			// queued LevelComplete calls. A running waiting coroutine still hides the panel.
			CancelInvoke ();
			updatecheck = false;
			Civilian.GetComponent <UnityEngine.AI.NavMeshAgent> ().enabled = true;
			Civilian.GetComponent <UnityEngine.AI.NavMeshAgent> ().speed = 2f;
			Civilian.GetComponent <Animator> ().SetBool ("walk", true);
			Civilian.GetComponent <Animator> ().SetBool ("idle", false);
			Civilian.GetComponent <UnityEngine.AI.NavMeshAgent> ().SetDestination (CivilianLastPoint.transform.position);
			Invoke ("StartWalking2", 3); 
		}
	}
	void StartWalking2(){
		FadeOutPanel.SetActive (true);
		LevelCompletePanel.SetActive (true);
	}
	void StartWalking ()
	{
		spawner.SetActive (true);
		updatecheck = true;
	}
}
