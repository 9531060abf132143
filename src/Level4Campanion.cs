/*
 * When the player enters this trigger, the injured civilian is swapped for FriendSoldier. The
 * civilian plays an injured-stop animation, and two seconds later StandUp starts the spawner,
 * shows a help message and changes the characters. clearText hides and empties that message, both
 * at Start and three seconds after it appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level4Campanion : MonoBehaviour
{
	public GameObject Civilian;
	public GameObject FriendSoldier;
	public GameObject Player;
	public GameObject FPSMAinPlayer;
	public GameObject FadeOutPanel;
	public GameObject Spawner;
	public Text SimpleText;
	public GameObject CivilianHelpPanel;
	void Start ()
	{
		Civilian.SetActive (true);
		clearText ();
	}

	void Update ()
	{
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player") {
			Civilian.GetComponent <Animator> ().SetBool ("injuredstop", true);
			Invoke ("StandUp", 2f);
		}
	}

	void StandUp ()
	{
		Spawner.SetActive (true);
		FadeOutPanel.SetActive (true);
		CivilianHelpPanel.SetActive (true);
		SimpleText.text = "Soldier John will help u now...";
		Invoke ("clearText", 3);
		Civilian.SetActive (false);
		FriendSoldier.SetActive (true);
	}
	void clearText ()
	{
		CivilianHelpPanel.SetActive (false);
		SimpleText.text = string.Empty;
	}
}
