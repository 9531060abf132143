using UnityEngine;

public class DestroyBullet : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider col)
	{
		// Only scenery tagged "Environment" removes the bullet; other triggers let it pass.
		if(col.gameObject.tag=="Environment")
		
		{
			Debug.Log ("Environment ");
			Destroy (gameObject, 0f);
		}

	}
}
