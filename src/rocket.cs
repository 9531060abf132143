using UnityEngine;

public class rocket : MonoBehaviour {
	public float speed = 100f; 
	public float waitTime = 5.0f; 
	public GameObject explosion;
	// Use this for initialization
	void Start () 
	{
		// The rocket removes itself after waitTime seconds even if it never hits anything.
		Destroy(gameObject, waitTime);
	}
	
	// Update is called once per frame
	void Update () {
		// Force is added every frame, so the rocket keeps speeding up along its own forward axis.
		GetComponent<Rigidbody>().AddRelativeForce(0f, 0f,speed); 
	}
	void OnCollisionEnter() {
		// Any collision at all spawns the explosion at the rocket's current position.
		Instantiate(explosion, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
