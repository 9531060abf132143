/*
 * Runs the second stage of the planted-mine level with the same contact-driven slider as the first
 * collider, filling by 0.01 per queued SliderValue call. Past 3.8 the slider hides itself and the
 * particle and queues the warning text. When the warning clears, check is dropped so Update
 * detonates the mine. 2 s later LevelCom picks the outcome while BombOff hides the bomb house.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level9SecondCol : MonoBehaviour {
	public GameObject slider;
	private float slidervalue;
	public Text RunAway;
	public GameObject Mine;
	public GameObject BomBHouse;
	public GameObject DisActiveFirstBomb;
	public GameObject LevelCcoomplete;
	public GameObject Player;
	public GameObject GameOverPanel;
	public GameObject warningtext;
	public GameObject CloseParticle;
	private bool check = true;
	// Set once the slider passes 3.8, so the warning and the blast are queued only once.
	private bool sliderFull;
	void Start () 
	{
		
	}

	void Update()
	{
		// check starts true, so nothing runs until DeleteTextShow clears it. From then on,
		// ExplodeMine is called every frame until the first queued StopMineFun sets check again 3
		// s later.
		if (!check) {
			Mine.GetComponent<MineExplosion> ().StopMine = false;
			Mine.GetComponent<MineExplosion> ().ExplodeMine ();
			Invoke ("StopMineFun", 3f);
		}
	}

	void StopMineFun()
	{
		check = true;
	}
	void OnCollisionExit()
	{
		slider.SetActive (false);
		slider.GetComponent<Slider> ().value = 0;
	}
	void OnCollisionStay(Collision col)
	{
		if (sliderFull) {
			return;
		}
		slider.SetActive (true);
		if (col.gameObject.tag == "Player") {
			Invoke ("SliderValue", 0.3f);
			print ("Clollison working in if ");
		} else {
			slider.GetComponent<Slider> ().value = 0;
		}
	}
	public void SliderValue() {
		// There is no branch for a timer at 1 or less, so the slider simply stops filling.
		if (UIControllerGamePlay.timeCount > 1) {
			slidervalue = slider.GetComponent<Slider> ().value + 0.01f;
			slider.GetComponent<Slider> ().value = slidervalue;

			if (slidervalue > 3.8f && !sliderFull) {
				sliderFull = true;
				Invoke ("TextShow", 1f);
				slider.SetActive (false);
				CloseParticle.SetActive (false);
			}
		}
	}

	public void TextShow()
	{
		warningtext.SetActive (true);
		RunAway.text = "Run Run..";
		Invoke ("DeleteTextShow", 3f);
	}
	public void DeleteTextShow()
	{
		warningtext.SetActive (false);
		check = false;
		Invoke ("LevelCom", 2f);
		Invoke ("BombOff", 2f);
	}
	public void LevelCom()
	{
		if (Player.GetComponent<FPSPlayer> ().hitPoints > 1) {
			print ("MArgYaa");
			DisActiveFirstBomb.gameObject.SetActive(false);
			LevelCcoomplete.SetActive (true);
		} else {
			GameOverPanel.SetActive (true);
			// Deactivating this object stops its Update and any later contact callbacks.
			gameObject.SetActive (false);
		}
	}
	public void BombOff()
	{
		BomBHouse.SetActive (false);
	}
}
