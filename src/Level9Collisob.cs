/*
 * Shows the plant-bomb prompt while something touches this collider and hides it on exit.
 * PlantBombFun activates the whole mine and the second collider, and latches stopButtonShowCheck
 * so the prompt stays off afterwards. The mine starts with StopMine set and is released when the
 * shared timer runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level9Collisob : MonoBehaviour {
	public GameObject slider;
	private float slidervalue;
	public GameObject Mine;
	public GameObject WholeMine;
	public GameObject PlantBomb;
	private bool stopButtonShowCheck;
	public GameObject SecondColliderForSliderRun;
	private bool check;
	void Awake()
	{
		Mine.GetComponent<MineExplosion> ().StopMine = true;
	}

	void OnEnable()
	{
		// Sets the mission timer that the Update check reads.
		UIControllerGamePlay.timeCount = 60 * 8;
	}
	// Update is called once per frame
	void Update () 
	{
		// check stays false until StopMineFun runs 0.3 s later, so these steps repeat every frame
		// in between.
		if (!check && UIControllerGamePlay.timeCount <= 0) 
		{
			UIControllerGamePlay.timeCount = 0;
			Mine.GetComponent<MineExplosion> ().StopMine = false;
			check = false;
			Invoke ("StopMineFun", 0.3f);
		}
	}

	void StopMineFun()
	{
		check = true;
	}
	void OnCollisionExit()
	{
		slider.SetActive (false);
		if (!stopButtonShowCheck) {
			PlantBomb.SetActive (false);
		}
	}
	void OnCollisionStay(Collision col)
	{
		print ("Clollison working ");
		if (!stopButtonShowCheck) {
			PlantBomb.SetActive (true);
		}
	}

	public void PlantBombFun()
	{
		WholeMine.SetActive (true);
		stopButtonShowCheck = true;
		PlantBomb.SetActive (false);
		SecondColliderForSliderRun.SetActive(true);

	}
}
