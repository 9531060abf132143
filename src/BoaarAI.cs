/*
 * Walks the object around a loop of waypoints. Each frame Move steps it toward the current
 * waypoint, turns it to face that waypoint, and moves to the next index on arrival, wrapping to
 * the first after the last. The "run" clip is replayed every frame.
 */
using UnityEngine;

public class BoaarAi : MonoBehaviour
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
    void Start()
    {

        anim = GetComponent<Animation>();

        // Move does nothing until this flag is true, so clearing it pauses the patrol.
        chalo = true;

    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("ok"+playerdistance);
        Move();

       
        transform.GetComponent<Animation>().Play("run");
    }

        void Move()
        {
        if (chalo)
        {

            transform.position = Vector3.MoveTowards(transform.position, waypoints[waypointIndex].transform.position, moveSpeed * Time.deltaTime);

            transform.LookAt(waypoints[waypointIndex].transform);

            // Exact equality works because MoveTowards lands on the target once it is within one
            // step.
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
