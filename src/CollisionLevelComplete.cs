using UnityEngine;

/// <summary>
/// Shows the level-complete panel two seconds after the player enters this trigger.
/// </summary>
public class CollisionLevelComplete : MonoBehaviour {

	// Use this for initialization
	public GameObject LevelCompletePanel;
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			// Each entry schedules another call, so re-entering shows the panel again.
			Invoke ("LevelCompleted", 2f);
		}
	}

	void LevelCompleted()
	{
		LevelCompletePanel.SetActive (true);
	}
}
