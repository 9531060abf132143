/*
 * Drives an animated enemy that patrols a loop of waypoints and turns on target[0] by distance.
 * Each frame, EnemiesBehaviour runs first and sets chalo, which decides whether Move patrols in
 * the same frame. Under 30 units it walks toward the target, under 10 it runs, and under 2 it
 * stops and punches. The lessthirty and lessten flags carry these states into the next frame. A
 * collision with an object tagged "cylender" sets the player's hit points to 10 and spawns a red
 * pain overlay.
 */
using UnityEngine;
using UnityEngine.AI;

public class PolarBearAI1 : MonoBehaviour
{
    public Transform[] waypoints;
    public Animation anim;
    NavMeshAgent agent;
    private float rotation = 3.0f;
    public Transform[] target;
    /// <summary>
    /// Private and never assigned in this class, so it stays 0 and the final turn always faces
    /// target[0].
    /// </summary>
    int indexes;
    bool isStop;
    public float moveSpeed = 2;
    int waypointIndex;
    float playerdistance;
    public Transform BEAR;
    public bool chalo;
    public bool lessthirty;
    public bool lessten;
    public GameObject painFadeObj;
    public Texture2D painTexture;
    /// <summary>
    /// Dark red at 0.44 alpha, passed to the pain overlay on each hit.
    /// </summary>
    Color PainColor = new Color(0.221f, 0.000f, 0.00f, 0.44f);
    GameObject Player;
    GameObject uiController;
    // Use this for initialization
    void Start()
    {
        Player = GameObject.Find("FPS Player");
        uiController = GameObject.Find("UIControllerGamePlay");
        anim = GetComponent<Animation>();
        transform.GetComponent<Animation>().Play("walk");
        chalo = true;
    }

    void Update()
    {
        EnemiesBehaviour();
        Move();

    }

    /// <summary>
    /// Patrol runs only while chalo is true, so any chase frame in EnemiesBehaviour pauses it.
    /// </summary>
    void Move()
    {

        if (chalo == true)
        {

            transform.position = Vector3.MoveTowards(transform.position, waypoints[waypointIndex].transform.position, moveSpeed * Time.deltaTime);
            transform.LookAt(waypoints[waypointIndex].transform);
            // A waypoint counts as reached within 5 units; with 3 waypoints, reaching index 2
            // makes it 3, which wraps back to 0.
            if (Vector3.Distance(transform.position, waypoints[waypointIndex].transform.position) < 5.0)
            {
                waypointIndex++;
            }
            if (waypointIndex == waypoints.Length)
            {
                waypointIndex = 0;
            }

        }
    }

    void EnemiesBehaviour()
    {
        playerdistance = Vector3.Distance(transform.position, target[0].transform.position);
        // While lessten is true from the previous frame the chase is skipped and chalo keeps its
        // last value, which is false after a chase, so the enemy stands still and punches.
        if (lessten == false)
        {
            // lessthirty is still false on the first frame under 10 units, so that frame both
            // blocks move it toward the target; on later frames only the running block does.
            if (playerdistance < 30.0 && lessthirty == false)
            {
                chalo = false;
                transform.GetComponent<Animation>().Play("walk");
                transform.position = Vector3.MoveTowards(transform.position, target[0].transform.position, moveSpeed * Time.deltaTime);
                transform.LookAt(target[0].transform);
            }
            else
            {
                chalo = true;
            }

            if (playerdistance < 10)
            {
                chalo = false;
                transform.position = Vector3.MoveTowards(transform.position, target[0].transform.position, moveSpeed * Time.deltaTime);
                transform.LookAt(target[0].transform);
                lessthirty = true;
                transform.GetComponent<Animation>().Play("run");
            }
            else
            {
                lessthirty = false;
            }
        }
        if (playerdistance < 2)
        {
            lessten = true;
            transform.GetComponent<Animation>().Play("punchFrontal");
            Debug.Log("attack");

        }
        else
        {

            lessten = false;
        }
        // Blends about rotation × deltaTime of the way toward facing the target each frame,
        // roughly 5% at 60 fps.
        transform.rotation = Quaternion.Slerp(transform.rotation,
                Quaternion.LookRotation(target[indexes].transform.position - transform.position), rotation * Time.deltaTime);
    }
    void OnCollisionEnter(Collision col)
    {

        Debug.Log("asd");
        Debug.Log(col.collider.name);
        if (col.gameObject.tag == "cylender")
        {
            // Hit points are set to 10 rather than reduced. Player is looked up once by name in
            // Start.
            Player.GetComponent<FPSPlayer>().hitPoints = 10;
            Debug.Log(col.collider.name);

            GameObject painFadeObj2 = Instantiate(painFadeObj);
            painFadeObj2.GetComponent<PainFade>().FadeIn(PainColor, painTexture, 0.75f);
        }
    }
}
