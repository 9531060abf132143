#pragma warning disable CS0414

using UnityEngine;

public class PreferencesUnLock : MonoBehaviour {
    /// <summary>
    /// Public, so Unity serialises it and it can be set in the Inspector.
    /// </summary>
    public int levelUnlocked;
	// Use this for initialization
	void Start () {
		
	}

    // Update is called once per frame
    private void Update()
    {

    }

}
