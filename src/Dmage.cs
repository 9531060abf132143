/*
 * When a collider named "Cylinder for animal collision" enters this trigger, it sets hitPoints to
 * 10 on the "FPS Player" object found at start and on this object's own FPSPlayer, then spawns a
 * pain-fade overlay tinted dark red.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dmage : MonoBehaviour

{
	GameObject Player;
	GameObject uiController;
	public GameObject painFadeObj;
	public Texture2D painTexture;
	Color PainColor = new Color (0.221f,0f,0f,0.44f);

	
	// Use this for initialization
	void Start ()
	{
		Player= GameObject.Find ("FPS Player");
		uiController = GameObject.Find ("UIControllerGamePlay");
		
	}

	// Update is called once per frame
	void Update () {
		

	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name=="Cylinder for animal collision")

		
		{
			Player.GetComponent<FPSPlayer> ().hitPoints = 10f;
			Debug.Log (col.GetComponent<Collider>().name);
		
			GameObject FadeObject = Instantiate (painFadeObj);
			FadeObject.GetComponent<PainFade> ().FadeIn (PainColor, painTexture, 0.75f);
			gameObject.GetComponent<FPSPlayer> ().hitPoints = 10f;

		}

	}

}
