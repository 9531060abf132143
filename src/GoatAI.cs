/*
 * Patrols a loop of waypoints while chalo is true, with the "run" clip started once at startup.
 */
using UnityEngine;

public class GoatAI : MonoBehaviour
{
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
		
            Move();
    }

    void Move()
    {
        if (chalo)
        {

            // moveSpeed * Time.deltaTime gives a step in world units per second; at 2 and 60
            // frames a second that is about 0.033 per frame.
            transform.position = Vector3.MoveTowards(transform.position, waypoints[waypointIndex].transform.position, moveSpeed * Time.deltaTime);

            transform.LookAt(waypoints[waypointIndex].transform);

            if (transform.position == waypoints[waypointIndex].transform.position)
            {
                Debug.Log(waypointIndex);
                waypointIndex += 1;

            }

            // After the last waypoint is reached, the index returns to 0 so the route repeats, and
            // an index past the end is never read.
            if (waypointIndex == waypoints.Length)
            {
                waypointIndex = 0;
            }

        }

    }
}
