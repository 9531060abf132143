using UnityEngine;

public class DeathSound : MonoBehaviour {

	public AudioClip[] soundClips;
	
	// Initialization
	void Start () {

		// Plays only when the stored sound setting is 1; a missing key reads as 0 and stays
		// silent.
		if(PlayerPrefs.GetInt("sound_first")==1)
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot(soundClips[Random.Range(0,soundClips.Length)]);
		}

	}

	// Update is called once per frame
	void Update () {
		
	}
}
