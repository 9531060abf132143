/*
 * Plays a short ending. At start the fader shows and the main player is hidden, while Update keeps
 * this object facing the civilian and sends it walking to destinationpoint. A thank-you message
 * appears at five seconds for three seconds, and at fifteen seconds the level-complete object and
 * the player return and the steering stops.
 */
using UnityEngine;
using UnityEngine.UI;
public class Level32ndCamera : MonoBehaviour {


	public GameObject Civilian;
	public bool check2;
	public GameObject destinationpoint;
	public GameObject Fader;
	public GameObject LevelCompleter;
	public GameObject FPSMAinPlayer;
	public Text SimpleText;
	public GameObject ThankYouPanel;
	
	// Use this for initialization
	void Start () {
		Fader.SetActive (true);
		FPSMAinPlayer.SetActive (false);
		check2 = true;
		Invoke ("LevelCompltee",15f);

		Invoke ("ThanksText", 5f);
}

	void ThanksText()
	{
		SimpleText.text = "Thank You Sargent...";
		ThankYouPanel.SetActive (true);
		Invoke ("clearText", 3f);
	}
	void clearText()
	{
		ThankYouPanel.SetActive (false);
		SimpleText.text = string.Empty;
	}
	// Update is called once per frame
	void Update () {
		if (check2 == true) 
		{
			transform.LookAt (Civilian.transform.position);
			Civilian.GetComponent<Animator> ().SetBool ("crouch", false);
			Civilian.GetComponent<Animator> ().SetBool ("walk",true);
			Civilian.GetComponent<UnityEngine.AI.NavMeshAgent> ().SetDestination (destinationpoint.transform.position);

		}

	}
	void LevelCompltee()
	{
		LevelCompleter.SetActive (true);
		FPSMAinPlayer.SetActive (true);
		check2 = false;
	}
}
