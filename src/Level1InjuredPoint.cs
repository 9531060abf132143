/*
 * Shows the injured man and civilians at start. When the player enters the trigger, both animators
 * get injuredstop and a thank-you panel shows for three seconds. Two seconds after it clears, the
 * level-complete panel appears.
 */
using UnityEngine;
using UnityEngine.UI;
public class Level1InjuredPoint : MonoBehaviour {

	// Use this for initialization
	public GameObject InjuredMan;
	public GameObject Civilians;
	public GameObject LevelCompletePanel;
	public GameObject ThankuPanel;
	public Text Thansks;

	void Start () {
		InjuredMan.SetActive (true);
		Civilians.SetActive (true);

	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="Player")
		{
			InjuredMan.GetComponent<Animator> ().SetBool ("injuredstop",true);
			Civilians.GetComponent<Animator> ().SetBool ("injuredstop",true);
			Thansks.text = "Thank You Sargent";
			ThankuPanel.SetActive (true);
			Invoke ("clearText", 3f);


		}

	}

	void clearText()
	{
		ThankuPanel.SetActive (false);
		Thansks.text = string.Empty;
		Invoke ("LevelCompleted", 2f);

	}
	void LevelCompleted()
	{
		LevelCompletePanel.SetActive (true);
	}
}
