#pragma warning disable CS0414

using UnityEngine;

public class OnEnableDie : MonoBehaviour {
    AudioSource audiosource;
    public AudioClip playerDieSound;
    public bool playAudio = true;
    // Use this for initialization
    void Start () {
          
    }

    /// <summary>
    /// Runs before Start and on every enable; needs an AudioSource on this object.
    /// </summary>
    private void OnEnable()
    {
        audiosource = GetComponent<AudioSource>();
        audiosource.PlayOneShot(playerDieSound);
    }
    // Update is called once per frame
    void Update () {
		   		
	}
}
