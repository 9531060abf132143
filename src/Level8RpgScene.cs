/*
 * Plays a scripted ambush the first time the player enters the trigger. After a fade, StartWalking
 * shows the civilian, a tracking camera and the spawner. Three seconds later Fire enables
 * ShootAtPlayer. One second after that, Fire2 drops the camera and makes the civilian face the
 * player.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level8RpgScene : MonoBehaviour
{
	public GameObject Civilian;
	public GameObject Camera;
	public GameObject Player;
	public GameObject FPSMAinPlayer;
	public GameObject FadeOutPanel;
	public GameObject Spawner;
	bool sceneStarted;
	public GameObject FireScript;
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Testing Civilian stops the LookAt once that object is destroyed, since a destroyed Unity
		// object converts to false.
		if (sceneStarted && Civilian) {
			Camera.transform.LookAt (Civilian.transform.position);
		}
	}

	void OnTriggerEnter(Collider col){
		// sceneStarted makes the trigger fire once and also starts the camera tracking.
		if (col.gameObject.tag == "Player" && (!sceneStarted)) {
			FadeOutPanel.SetActive (true);
			Invoke ("StartWalking", 2f);
			sceneStarted = true;
		}
	}

	void StartWalking ()
	{
		Civilian.SetActive (true);
		Camera.SetActive (true);
		Spawner.SetActive (true);
		Invoke ("Fire", 3f);
	}
	void Fire(){
		FireScript.GetComponent <ShootAtPlayer> ().enabled= true;
		Invoke ("Fire2", 1f);
	}
	void Fire2(){
		Camera.SetActive (false);
		Civilian.GetComponent <LookAtPlayer> ().CheckLookAtPlayer = true;
	}
}
