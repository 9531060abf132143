/*
 * A soldier on a NavMesh that faces the player found by its ShootAtPlayer component, walks between
 * waypoints and cycles through reloads. Clones of three named prefabs take their waypoints from
 * objects with matching tags when enabled. Each Update aims the soldier and, at intervals of about
 * one second, updates its patrol destination. The first frame with StopWaypoint false starts a
 * repeating cycle: reload at 5 s, 2 s of reload animation, 1 s more, then the next reload 10 s
 * later. During the reload the agent is disabled and ShootAtPlayer.check is set, which stops both
 * walking and firing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;


public class ShootWhileMoving : MonoBehaviour
{
    public LayerMask detectionlayer;
    public float detectionradius = 10f;
    public Transform mytransform;
    public Animator Anim;
    public NavMeshAgent mynavmeshagent;
    public float nextcheck;
    public float checkrate;
    private Collider[] hitcollider;
    public GameObject[] Waypoints;
    public float criticalDistanceToWaypoint;
    int i;
    public bool StopWaypoint;

    /// <summary>
    /// Set once the first ReloadAnim is scheduled, so Update does not queue a new Invoke every
    /// frame.
    /// </summary>
    bool RelaodCheck;
    bool idlecheck;

    public GameObject NewShootingScript;
    float lockPos;

    // Use this for initialization
    void Start()
    {
        SetInitialReferences();
    }

    private void OnEnable()
    {
        if (name == "SoldierWaypoint(Clone)")
        {
            // Slot j takes the j-th tagged object in the order Unity returns them, so the scene
            // needs at least Waypoints.Length objects with that tag or the index throws.
            for (int j = 0; j < Waypoints.Length; j++)
            {
                GameObject[] foundobjs = GameObject.FindGameObjectsWithTag("SoldierWaypointPoints");
                Waypoints[j] = foundobjs[j];
            }
        }

        if (name == "SoldierWaypoint 1(Clone)")
        {
            for (int j = 0; j < Waypoints.Length; j++)
            {
                GameObject[] foundobjs = GameObject.FindGameObjectsWithTag("SoldierWaypointPoints2");
                Waypoints[j] = foundobjs[j];
            }
        }

        if (name == "SoldierWaypoint 2(Clone)")
        {
            for (int j = 0; j < Waypoints.Length; j++)
            {
                GameObject[] foundobjs = GameObject.FindGameObjectsWithTag("SoldierWaypointPoints3");
                Waypoints[j] = foundobjs[j];
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        CheckPlayerRange();
    }

    void SetInitialReferences()
    {
        mytransform = transform;
        mynavmeshagent = GetComponent<NavMeshAgent>();
        // Each instance gets its own interval between patrol checks, somewhere from 0.8 to 1.2
        // seconds.
        checkrate = Random.Range(0.8f, 1.2f);
        Anim = GetComponent<Animator>();
    }

    void CheckPlayerRange()
    {
        if (NewShootingScript.GetComponent<ShootAtPlayer>().target1)
        {
            transform.LookAt(NewShootingScript.GetComponent<ShootAtPlayer>().target1.transform.position);
        }
        // lockPos keeps its default of 0, so the pitch that LookAt gives is reset and the soldier
        // stays upright while keeping its yaw.
        transform.rotation = Quaternion.Euler(lockPos, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z); //lock rotation to use LookAt


        // A disabled agent, as during a reload, skips patrol updates entirely.
        if (Time.time > nextcheck && mynavmeshagent.enabled == true)
        {
            nextcheck = Time.time + checkrate;
            if (idlecheck == false)
            {
                hitcollider = Physics.OverlapSphere(mytransform.position, detectionradius, detectionlayer);
            }

                if (StopWaypoint == false)
                {
                    // The soldier heads for Waypoints[0] while farther than
                    // criticalDistanceToWaypoint. Once near it, i becomes 1 and later checks head
                    // to Waypoints[1]. On arriving there, the destination is set to Waypoints[1]
                    // and i goes back to 0, so the soldier moves back and forth between the first
                    // two waypoints.
                    if (Vector3.Distance(transform.position, Waypoints[i].transform.position) > criticalDistanceToWaypoint)
                    {
                        mynavmeshagent.SetDestination(Waypoints[i].transform.position);
                    }
                    else
                    {
                        i = 1;
                        if (Vector3.Distance(transform.position, Waypoints[i].transform.position) < criticalDistanceToWaypoint)
                        {
                            mynavmeshagent.SetDestination(Waypoints[i].transform.position);
                            i = 0;
                        }
                    }
                }
        }
        if (StopWaypoint == false)
        {
            if (RelaodCheck == false)
            {
                Invoke("ReloadAnim", 5f);
                RelaodCheck = true;
            }
        }
    }

    public void ReloadAnim()
    {
        // Disabling the agent stops movement and the patrol checks until ShootAgain turns it back
        // on.
        mynavmeshagent.enabled = false;
        NewShootingScript.GetComponent<ShootAtPlayer>().check = true;
        Anim.SetBool("Reload", true);
        StartCoroutine(ReloadWait());
    }

    IEnumerator ReloadWait()
    {
        yield return new WaitForSeconds(2.0f);
        Anim.SetBool("Reload", false);
        StartCoroutine(ShootAgain());
    }

    IEnumerator ShootAgain()
    {
        yield return new WaitForSeconds(1.0f);

        mynavmeshagent.enabled = true;
        NewShootingScript.GetComponent<ShootAtPlayer>().check = false;
        // This reschedules the cycle itself, so once started it keeps repeating whatever
        // StopWaypoint becomes later.
        Invoke("ReloadAnim", 10f);
    }
}
