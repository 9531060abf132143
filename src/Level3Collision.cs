/*
 * Runs a hold-to-fill slider on this collider that ends the level with a mine blast. While a
 * Player-tagged body stays in contact, each contact callback queues SliderValue 0.3 s later, and
 * each call adds 0.01 to the slider. Leaving contact resets the slider to 0. Past 3.8, TextShow
 * shows the warning for 3 s, DeleteTextShow damages the mine, and LevelCom then picks the outcome.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level3Collision : MonoBehaviour {
	public GameObject slider;
	private float slidervalue;
	public GameObject LevelCcoomplete;
	public GameObject Mine;
	private bool check;
	// Set once the slider passes 3.8, so the warning and the blast are queued only once.
	private bool sliderFull;
	public Text RunAway;
	public GameObject Player;
	public GameObject GameOverPanel;
	public GameObject warningtext;
	public GameObject CloseParticle;
	void Start () 
	{
	}

	public void TextShow()
	{
		print ("text");
		warningtext.SetActive (true);
		RunAway.text = "Run Run..";
		Invoke ("DeleteTextShow", 3f);
	}
	public void DeleteTextShow()
	{
		warningtext.SetActive (false);
		// Clearing check lets Update queue StopMineFun again if the shared timer is already at 1
		// or less.
		check = false;
		if(Mine){
			Mine.GetComponent<ExplosiveObject> ().ApplyDamage (200);
		}
		Invoke ("LevelCom", 2f);
	}
	public void LevelCom()
	{
		// The test is strictly above 1, so a player left at exactly 1 hit point gets the game-over
		// panel.
		if (Player.GetComponent<FPSPlayer> ().hitPoints > 1) {
			print ("MArgYaa");
			LevelCcoomplete.SetActive (true);
		} else {
			GameOverPanel.SetActive (true);
		}
	}

	void OnEnable()
	{
		// Overrides the shared countdown to 150 s (2:30) each time this object is enabled.
		UIControllerGamePlay.timeCount = 150;
	}
	// Update is called once per frame
	void Update () 
	{
		// When 1 s or less remains, check is set so StopMineFun is queued only until it first runs.
		if (!check && UIControllerGamePlay.timeCount <= 1) {
			Invoke ("StopMineFun", 0.25f);
		}
	}

	void StopMineFun()
	{
		check = true;
		Invoke ("SliderValue", 0.25f);
	}
	void OnCollisionStay(Collision col)
	{
		print ("Clollison working ");
		if (sliderFull) {
			return;
		}
		slider.SetActive (true);
		if (col.gameObject.tag == "Player") {
			Invoke ("SliderValue", 0.3f);
		} else {
			slider.GetComponent<Slider> ().value = 0;
		}
	}

	void OnCollisionExit()
	{
		slider.GetComponent<Slider> ().value = 0;
		slider.SetActive (false);
	}
	public void SliderValue() {

		// Once the shared timer is at 1 or less, each call deals 100 damage to the mine instead of
		// filling the slider, whether it came from StopMineFun or from contact.
		if (UIControllerGamePlay.timeCount > 1) {
			
			// Starting from 0, passing 3.8 takes more than 380 steps of 0.01, so about 381 queued
			// calls.
			slidervalue = slider.GetComponent<Slider> ().value + 0.01f;
			slider.GetComponent<Slider> ().value = slidervalue;
				
			if (slidervalue > 3.8f && !sliderFull) {
				sliderFull = true;
				CloseParticle.SetActive (false);
				Invoke ("TextShow", 1f);
				slider.SetActive (false);

			}
		}
		else
		{
			if(Mine){
				Mine.GetComponent<ExplosiveObject> ().ApplyDamage (100);
			}
			print (" working in if ");
		}
	}
}
