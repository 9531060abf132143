/*
 * Drives a shop screen where coins kept in PlayerPrefs buy weapons and health items, and a
 * finished rewarded video adds coins. Start marks weapons 0 and 1 as owned and fills each label
 * from the saved "isWeaponNPurchased" and "isHealthNPurchased" flags. The purchase methods take
 * coins from "TotalCoins", set those flags and disable the clicked button. Btn_Controller flips
 * the static IsHealth flag, which Update applies to the two panels on every frame. An object named
 * "admob" is messaged for interstitials, and ButtonClick plays its sound only when the "sound"
 * pref is 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WeaponCaches : MonoBehaviour
{

		public GameObject gos_Menu;
		public GameObject gos_WeaponSystem;
		public GameObject gos_HealthSystem;
	public GameObject AttachmentSystem;
	public GameObject SceneSelection;
	public GameObject WeapoSelection;
	public GameObject Loading;
		public GameObject gos_Cong;
		public GameObject gos_VideoNotAvaiable;
		public Text buyAlert;
		/// <summary>
		/// Static, so its value carries across instances and scene loads; Update reads it on every
		/// frame.
		/// </summary>
		public static bool IsHealth;
		public int WeaponIndex, HealthIndex;
		/// <summary>
		/// Indexed in step with HealthPrice, so HealthPrice needs at least as many entries as this
		/// array.
		/// </summary>
		public Text[] HealthText;
		/// <summary>
		/// Indexed in step with WeaponPrice; Start reads WeaponPrice from index 2 up to the last
		/// label.
		/// </summary>
		public Text[] WeaponText;
		public Text TotalCoins;
		public int[] WeaponPrice, HealthPrice;
	public AudioSource btnSound;
		#region Unity_Ads_Roward
		/// <summary>
		/// Set by WatchVideo and added by adReward, so it holds the amount from the latest video
		/// request.
		/// </summary>
		private int cashAdded;
		/// <summary>
		/// Placement id passed to both Advertisement.IsReady and Advertisement.Show.
		/// </summary>
		private string zoneId = "rewardedVideo";
		#endregion
		void Start ()
		{
		// GameObject.Find returns null when no active object has this name, and the call then
		// throws, so the scene needs an active "admob" object.
		GameObject.Find ("admob").SendMessage ("RequestInterstitial");
				//	----------SET PLAYERPREFS ON/OFF WEAPONS/HEALTH SYSTEMS--------//
				for (int i = 0; i < WeaponText.Length; i++) { //Weapons
						// Weapons 0 and 1 are written as purchased on every Start, so they show
						// "Free" whatever was saved.
						if (i == 0 || i == 1) {
								PlayerPrefs.SetInt ("isWeapon" + i + "Purchased", 1);
								WeaponText [i].text = "Free";
						}//default status of first two Weapons, Playerpref named "isWeaponXPurchased" where X Is Index of Weapon, Weapon 1 And Weapon 2 Will Be Purchased By Default. All Remaining Weapons Will Be In Buy State
						else {
								// GetInt returns 0 for a missing key, so a weapon never bought
								// shows its price.
								if (PlayerPrefs.GetInt ("isWeapon" + i + "Purchased") == 1) {
										WeaponText [i].text = "Purchased";

								} else {
										WeaponText [i].text = WeaponPrice [i].ToString ();
								}
						}
				}

				for (int i = 0; i < HealthText.Length; i++) { //health
						// Uses the same default as the weapons: a missing flag reads as 0 and the
						// price is shown.
						if (PlayerPrefs.GetInt ("isHealth" + i + "Purchased") == 1) {
								HealthText [i].text = "Purchased";
						} else {
								HealthText [i].text = HealthPrice [i].ToString ();
						}
				}

				#region Unity_Roward
				// WatchVideo's IsReady check depends on this initialization having run first; test
				// mode is off.
				Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
				#endregion
		}

		void Update ()
		{
				// Applied every frame, so the panels follow IsHealth wherever it is set and
				// override any other SetActive call on these two panels.
				if (IsHealth) {
						gos_WeaponSystem.SetActive (false);
						gos_HealthSystem.SetActive (true);
				} else {
						gos_WeaponSystem.SetActive (true);
						gos_HealthSystem.SetActive (false);
				}
		}
		public void BtnNext ()
		{
		ButtonClick ();
		StartCoroutine(showLoading());
	}

	/// <summary>
	/// Hides weapon selection and shows Loading for 1.5 seconds of scaled game time, then shows
	/// scene selection.
	/// </summary>
	IEnumerator showLoading(){
		WeapoSelection.SetActive(false);
		Loading.SetActive(true);		
		yield return new WaitForSeconds(1.5f);
		Loading.SetActive(false);		
		SceneSelection.SetActive(true);
	}

		public void Btn_Controller (string btnName)
		{
				// "Health" and "Weapon" both toggle rather than set, so pressing the same tab
				// twice flips back; the panels change on the next Update.
				if (btnName == "Health") {
						ButtonClick ();
						IsHealth = !IsHealth;
				}
				if (btnName == "Weapon") {
						ButtonClick ();
						IsHealth = !IsHealth;
				}
				// Shows an interstitial through "admob", closes both selection panels and returns
				// to the menu.
				if (btnName == "Back") {
						ButtonClick ();
				GameObject.Find ("admob").SendMessage ("ShowInterstitial");
				SceneSelection.SetActive(false);	
				WeapoSelection.SetActive(false);					
						gos_Menu.gameObject.SetActive (true);
				}
		}

		public void PurchaseWeapons (string btnWeaponIndex)
		{
				// The selected object is read before anything else so FindButtonClickedName can
				// disable it after a purchase; EventSystem.current must exist.
				GameObject go=EventSystem.current.currentSelectedGameObject;
				// int.Parse throws on text that is not a number; an index outside 0 to 6 matches
				// no case and does nothing.
				WeaponIndex = int.Parse (btnWeaponIndex);
				Debug.Log ("Weapon Index:" + WeaponIndex);
				switch (WeaponIndex) {
				case 0: //Default Bought Weapon

						break;

				case 1:
						// Start has already set weapon 1's flag to 1, so this branch runs only if
						// that pref is cleared after Start.
						if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0) {
								// Equal coins are enough: with 500 coins and a price of 300, 200
								// remain and the weapon is flagged; with 200 coins the alert reads
								// "Not Enough Cash!".
								if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice [WeaponIndex]) {
										PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice [WeaponIndex]);
										buyAlert.text = "Buy Successfully!";
										PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);	//POPULATE PLAYERPREF
										// "Gun" ends up holding the index of the most recently
										// bought weapon.
										PlayerPrefs.SetInt ("Gun", (WeaponIndex));
										WeaponText [WeaponIndex].text = "Purchased";
										// HideAlert clears the message after one second; it is
										// called by name, so renaming it breaks every Invoke.
										Invoke ("HideAlert", 1.0f);
								// Disabling the clicked button stops the same item being bought
								// twice from this screen.
								FindButtonClickedName(go);
								} else {
										buyAlert.text = "Not Enough Cash!";
										Invoke ("HideAlert", 1.0f);
								}
						
						}
						break;
				// Cases 2 to 6 repeat case 1 with their own index; the order of the flag, "Gun",
				// the button and the Invoke differs but gives the same result.
				case 2:
						if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0) {
								if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice [WeaponIndex]) {
										PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice [WeaponIndex]);
										buyAlert.text = "Buy Successfully!";
										PlayerPrefs.SetInt ("Gun", (WeaponIndex));
										PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
										WeaponText [WeaponIndex].text = "Purchased";
										Invoke ("HideAlert", 1.0f);
								FindButtonClickedName(go);
								} else {
										buyAlert.text = "Not Enough Cash!";
										Invoke ("HideAlert", 1.0f);
								}
						
						}
						break;
				case 3:
						// An owned weapon skips both branches, so no alert appears.
						if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0) {
								if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice [WeaponIndex]) {
										PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice [WeaponIndex]);
										buyAlert.text = "Buy Successfully!";
										PlayerPrefs.SetInt ("Gun", (WeaponIndex));
										PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
										WeaponText [WeaponIndex].text = "Purchased";
								FindButtonClickedName(go);
								Invoke ("HideAlert", 1.0f);
								} else {
										buyAlert.text = "Not Enough Cash!";
										Invoke ("HideAlert", 1.0f);
								}
						
						}
						break;

				case 4:
						if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0) {
								if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice [WeaponIndex]) {
										PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice [WeaponIndex]);
										buyAlert.text = "Buy Successfully!";
										PlayerPrefs.SetInt ("Gun", (WeaponIndex));
										PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
										WeaponText [WeaponIndex].text = "Purchased";
								FindButtonClickedName(go);
								Invoke ("HideAlert", 1.0f);
								} else {
										buyAlert.text = "Not Enough Cash!";
										Invoke ("HideAlert", 1.0f);
								}
						
						}
						break;
				case 5:
						if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0) {
								if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice [WeaponIndex]) {
										PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice [WeaponIndex]);
										buyAlert.text = "Buy Successfully!";
										PlayerPrefs.SetInt ("Gun", (WeaponIndex));
										PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
										WeaponText [WeaponIndex].text = "Purchased";
								FindButtonClickedName(go);
								Invoke ("HideAlert", 1.0f);
								} else {
										buyAlert.text = "Not Enough Cash!";
										Invoke ("HideAlert", 1.0f);
								}
						
						}
						break;
						
				case 6:
						if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0) {
								if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice [WeaponIndex]) {
										PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice [WeaponIndex]);
										buyAlert.text = "Buy Successfully!";
										PlayerPrefs.SetInt ("Gun", (WeaponIndex));
										PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
										WeaponText [WeaponIndex].text = "Purchased";
								FindButtonClickedName(go);
								Invoke ("HideAlert", 1.0f);
								} else {
										buyAlert.text = "Not Enough Cash!";
										Invoke ("HideAlert", 1.0f);
								}
						
						}
						break;
			
				}

		}

		/// <summary>
		/// Health item 0 sets "Health" to 10 outright, while items 1 and 2 add 30 and 50. Buying 0,
		/// 1, 2 in turn gives 10, 40, 90; buying 1 then 0 gives 30, then back to 10.
		/// </summary>
		public void PurchaseHealths (string btnHealthIndex)
		{
		GameObject go=EventSystem.current.currentSelectedGameObject;
				HealthIndex = int.Parse (btnHealthIndex);
				Debug.Log ("Health Index:" + HealthIndex);
				switch (HealthIndex) {
				case 0:
						// Each health item can be bought only once, since its flag then reads 1.
						if (PlayerPrefs.GetInt ("isHealth" + HealthIndex + "Purchased") == 0) {
								if (PlayerPrefs.GetInt ("TotalCoins") >= HealthPrice [HealthIndex]) {
										PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - HealthPrice [HealthIndex]);
										buyAlert.text = "Buy Successfully!";
										PlayerPrefs.SetInt ("isHealth" + HealthIndex + "Purchased", 1);	//POPULATE PLAYERPREF
										PlayerPrefs.SetInt ("Health", 10);
										HealthText [HealthIndex].text = "Purchased";
										Invoke ("HideAlert", 1.0f);
								FindButtonClickedName(go);
								} else {
										buyAlert.text = "Not Enough Cash!";
										Invoke ("HideAlert", 1.0f);
								}
						
						}
						break;

				case 1:
						if (PlayerPrefs.GetInt ("isHealth" + HealthIndex + "Purchased") == 0) {
								if (PlayerPrefs.GetInt ("TotalCoins") >= HealthPrice [HealthIndex]) {
										PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - HealthPrice [HealthIndex]);
										buyAlert.text = "Buy Successfully!";
										PlayerPrefs.SetInt ("isHealth" + HealthIndex + "Purchased", 1);	//POPULATE PLAYERPREF
										PlayerPrefs.SetInt ("Health", PlayerPrefs.GetInt ("Health") + 30);
										HealthText [HealthIndex].text = "Purchased";
										Invoke ("HideAlert", 1.0f);
								FindButtonClickedName(go);
								} else {
										buyAlert.text = "Not Enough Cash!";
										Invoke ("HideAlert", 1.0f);
								}
						
						}
						break;
				case 2:
						if (PlayerPrefs.GetInt ("isHealth" + HealthIndex + "Purchased") == 0) {
								if (PlayerPrefs.GetInt ("TotalCoins") >= HealthPrice [HealthIndex]) {
										PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - HealthPrice [HealthIndex]);
										buyAlert.text = "Buy Successfully!";
										PlayerPrefs.SetInt ("Health", PlayerPrefs.GetInt ("Health") + 50);
										PlayerPrefs.SetInt ("isHealth" + HealthIndex + "Purchased", 1);
										HealthText [HealthIndex].text = "Purchased";
										Invoke ("HideAlert", 1.0f);
								FindButtonClickedName(go);
								} else {
										buyAlert.text = "Not Enough Cash!";
										Invoke ("HideAlert", 1.0f);
								}
						
						}
						break;
			
				}
		}

		/// <summary>
		/// Clears the message shown by a purchase; it is reached only through Invoke by name.
		/// </summary>
		private void HideAlert ()
		{
			
				buyAlert.text = string.Empty;
		}
		
		
	/// <summary>
	/// Looks the button up again by name, so it acts on the first active object with that name;
	/// that object needs a Button component, or the enabled assignment throws.
	/// </summary>
	private void FindButtonClickedName(GameObject go)
	{
		// currentSelectedGameObject is null when nothing is selected, for example when a purchase
		// method is called from code.
		if(go!=null)
		{
		GameObject.Find(go.name).GetComponent<Button>().enabled=false;
			Debug.Log("Clicked on : "+go.name);
		
		}
		else
		Debug.Log("currentSelectedGameObject is null");
	}


	//	---------------------------------------UNITY ADS--------------------------------------------------//
	//	------------------------ video  --------------------------------//
	public void WatchVideo(int cashAdd)
	{
			// Stores the reward before the ad shows, because HandleShowResult runs later and reads
			// cashAdded.
			ButtonClick ();
		cashAdded = cashAdd;
		if (Advertisement.IsReady(zoneId))
		{
			// HandleShowResult is called when playback ends and decides whether coins are given.
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show(zoneId, options);
		}
		else
		{
			VideoNotShow();
		}
	}

	/// <summary>
	/// Only Finished gives a reward; Skipped and Failed leave the coins unchanged.
	/// </summary>
	private void HandleShowResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			adReward();
			break;
		case ShowResult.Skipped:				
			break;
		case ShowResult.Failed:					
			break;
		}
	}

		public void adReward ()
		{
				// With 200 coins and cashAdded 100, 300 is saved and shown; this is the only
				// method here that writes the TotalCoins label.
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + cashAdded);
				TotalCoins.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
				Congratulaion ();
		}

		public void VideoNotShow ()
		{
				gos_VideoNotAvaiable.SetActive (true);
		}

		public void VideoNotShowClose ()
		{
				ButtonClick ();
				gos_VideoNotAvaiable.SetActive (false);
		}

		public void Congratulaion ()
		{
				gos_Cong.SetActive (true);
		}

		public void CloseDialogue ()
		{
				ButtonClick ();
				gos_Cong.SetActive (false);
		}

		public void ButtonClick ()
		{
				// A missing "sound" key reads as 0, so clicks stay silent until the pref is set to
				// 1.
				if (PlayerPrefs.GetInt ("sound") == 1) {
						btnSound.Play ();
				}
		}

}
