/*
 * Runs a scripted encounter. The player entering the trigger shows the first giant and a camera;
 * five seconds later the camera glides toward PlayerPosition while facing the giant. Five seconds
 * after that, MoveCameraStop swaps the giant for two others and hides the camera and light. Once
 * both are gone, the level-complete panel shows after three seconds.
 */
using UnityEngine;

public class Level2HeavyDushman : MonoBehaviour {

	// Use this for initialization
public GameObject GiantDushman;
 public GameObject GiantDushman2;
	public GameObject GaintDushman3;
	public GameObject Loght;
	public GameObject Camera;
	public GameObject Player;
	public GameObject PlayerPosition;
	public bool check;
	public bool check2;
	public float speed;
	public GameObject FadeOutPanel;
	public GameObject LevelCompletePanel;

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
		float step = speed * Time.deltaTime;
		if (check) {
			Camera.transform.position = Vector3.MoveTowards (Camera.transform.position, PlayerPosition.transform.position, step);

			

			// Called every frame while check holds, so many stop calls are queued; the first one
			// clears check and cancels the rest.
			Invoke ("MoveCameraStop",5f);

			Camera.transform.LookAt (GiantDushman.transform);

			}
		// Unity's == null is also true for destroyed objects, so this fires once both giants are
		// destroyed.
		if (check2 == true && GiantDushman2 == null && GaintDushman3 == null) {
			Debug.Log ("Level Com");
			Invoke ("LevelComplete", 3f);

		}



	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") {
			GiantDushman.SetActive (true);

			Camera.SetActive (true);

			Invoke ("MoveCamera",5f);
		}
	}

	void LevelComplete()
	{
		LevelCompletePanel.SetActive (true);
		check2 = false;
	}

	void MoveCamera()
	{
		check = true;
	}
	void MoveCameraStop()
	{
		CancelInvoke ("MoveCameraStop");
		// Disabling the collider keeps the trigger from starting the sequence again.
		gameObject.GetComponent<Collider>().enabled = false;
		check2 = true;
		FadeOutPanel.SetActive (true);
		GiantDushman.SetActive (false);
		check = false;
		GiantDushman2.SetActive (true);
		GaintDushman3.SetActive (true);

		Camera.SetActive (false);
		Loght.SetActive (false);
	
	}
}
