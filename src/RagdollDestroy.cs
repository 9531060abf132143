/*
 * When a ragdoll is enabled, the shared counter on UIControllerGamePlay goes up, a random death
 * sound plays, and the object removes itself after three seconds.
 */
using UnityEngine;

public class RagdollDestroy : MonoBehaviour
{

    public AudioClip[] DieSounds;

    private AudioSource c_Audio;

    private void OnEnable()
    {
        UIControllerGamePlay.counter = UIControllerGamePlay.counter + 1;
        Debug.Log("Counter Chala " + UIControllerGamePlay.counter);
    }
    // Use this for initialization
    void Start()
    {
        // The integer overload of Random.Range excludes its maximum, so any clip in DieSounds can
        // be picked.
        gameObject.GetComponent<AudioSource>().PlayOneShot(DieSounds[Random.Range(0, DieSounds.Length)]);
        Destroy(gameObject, 3f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
