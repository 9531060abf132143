#pragma warning disable CS0414

using UnityEngine;

public class OnEnableSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// Runs on every enable but does nothing; the class has no behaviour.
    /// </summary>
    private void OnEnable()
    {
    }
    // Update is called once per frame
    void Update () {
		
	}
}
