/*
 * Moves the object along a looping waypoint route. Update calls Move each frame, which steps
 * toward the current waypoint at moveSpeed units per second, faces it, and on reaching it moves to
 * the next, wrapping to zero after the last. The "run" clip is started once in Start.
 */
using UnityEngine;

public class FoxAI : MonoBehaviour {

	public Transform[] waypoints;
	public float moveSpeed = 2f;
	public Animation anim;
	private UnityEngine.AI.NavMeshAgent agent;
	public  Transform[] target;
	private int indexes;
	private float rotation = 3f;
	private bool isStop;
	private int waypointIndex;



	private float playerdistance;
	public Transform BEAR;
	public bool chalo;
	public bool lessthirty;
	public bool lessten;

	// Use this for initialization
	void Start () {
		
		anim = GetComponent<Animation>();
		transform.GetComponent<Animation>().Play("run");

		chalo = true;

	}

	// Update is called once per frame
	void Update () {
		Debug.Log ("ok" + playerdistance);

		   Move ();

	}

	void Move()
	{
		if (chalo)
		{
			// The route must hold at least one waypoint.
			transform.position = Vector3.MoveTowards(transform.position, waypoints[waypointIndex].transform.position, moveSpeed * Time.deltaTime);

			transform.LookAt(waypoints[waypointIndex].transform);

			if (transform.position == waypoints[waypointIndex].transform.position)
			{
				Debug.Log(waypointIndex);
				waypointIndex += 1;

			}

			if (waypointIndex == waypoints.Length)
			{
				waypointIndex = 0;
			}

		}

	}
}
