/*
 * Shows a loading screen while the Only_de_city scene loads asynchronously. CheckingProgress
 * copies the load progress into the fill bar every frame. Update turns the fill amount into a
 * whole percent, for example 0.456 becomes "45%".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LoadLevelSlider : MonoBehaviour
{
	public Image fillbar;
	float amount;
	int call;
	public Text LoadingPercentage;
	float last;
	AsyncOperation async;

	void Awake ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		call = 0;
		amount = 0;
	}

	IEnumerator Start ()
	{
		yield return new WaitForSeconds (0.25f);
		async = Application.LoadLevelAsync ("Only_de_city");
		StartCoroutine (CheckingProgress ());
	}

	IEnumerator CheckingProgress ()
	{
		while (!async.isDone) {
			fillbar.fillAmount = async.progress;
			yield return null;
		}

	}

	void Update ()
	{
		float fillbarpercentage = fillbar.fillAmount * 100;
		LoadingPercentage.text = "" + (int)fillbarpercentage + "%";
		Debug.Log ("value " + fillbarpercentage);
	}
}
