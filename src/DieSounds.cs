using UnityEngine;

public class DieSounds : MonoBehaviour {


	public AudioClip[] sounds;
	int setMaterial;
	// Use this for initialization
	void Start () 
	{
		// Random.Range with int bounds excludes the upper bound, so every clip can be picked; an
		// empty array fails here.
		gameObject.GetComponent<AudioSource> ().PlayOneShot (sounds[Random.Range(0,sounds.Length)]);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
