/*
 * Drives a turret that sweeps its laser through a repeating cycle of slow rotations, turns to face
 * anything on the detection layer nearby, and fires when its forward ray strikes the player. Each
 * frame, Update first runs CheckPlayerRange, which either advances the current sweep or, after a
 * periodic overlap test, aims at a detected collider. Update then draws the LineRenderer beam from
 * a raycast and calls shoot when the hit carries the Player tag. The move counter, coroutinecheck
 * and the Wait1 coroutine together time the sweep phases, and the shared hit field tells shoot
 * where to spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;




public class LasserGun : MonoBehaviour
{
    public LayerMask detectionlayer;
    public Transform mytransform;
    private LineRenderer lr;
    public GameObject pl,Bullet;
    /// <summary>
    /// Time after which the next overlap test runs; it starts at 0, so the first test happens on
    /// the first frame.
    /// </summary>
    public float nextcheck;
    public float checkrate ;
    public float detectionradius =10f;
    public Collider[] hitcollider;
    public int move = 1;
    public bool stopmovementcheck;
    public float shotInterval = .5f;
    /// <summary>
    /// Time of the last shot; starting at 5 with shotInterval 0.5, no shot can fire until Time.time
    /// passes 5.5.
    /// </summary>
    float shotTime = 5;
    bool OneNumberCheck, TwoNumberCheck, ThreeNumberCheck, FourNumberCheck, coroutinecheck;
    bool LaserMovementStopcheck;

  private RaycastHit hit; 
    AudioSource c_Audio;
    public AudioClip firesound;


    void Start()
    {        
        lr = GetComponent<LineRenderer> ();
        pl = GameObject.FindGameObjectWithTag("Player");
        mytransform =transform ;
        // Each instance draws its own test interval between 0.8 and 1.2 seconds.
        checkrate = Random.Range(0.8f, 1.2f);
        // move starts at 1, so this call makes the opening sweep phase 2, a turn about the local
        // up axis.
        NextMove();
        if (gameObject.GetComponent<AudioSource>() == null)
        {
            c_Audio = gameObject.AddComponent<AudioSource>();
        }//create audiosource dynamic per attempt
        else
        {
            c_Audio = GetComponent<AudioSource>();///get that audiosource
        }
        c_Audio.volume = 0.4f;
    }

    void Update()
    {


        CheckPlayerRange();
        lr.SetPosition(0, transform.position);

       
            // The ray has no length limit and no layer mask, so the beam stops at the first
            // collider on any layer.
            if (Physics.Raycast(transform.position, transform.forward, out hit))
            {
                if (hit.collider)
                {
                    lr.SetPosition(1, hit.point);
                }


                if (hit.collider.tag == "Player") 
                {
                // With the default 0.5 second interval, a player held in the beam is shot at most
                // twice a second.
                if (Time.time - shotTime > shotInterval)
                {
                    shoot();

                }
                   
                }

            }
            else
            {
                lr.SetPosition(1, transform.position + transform.forward * 5000);
            }   
        
    }
    void shoot()//bullet instantiation
    {
        Debug.Log("fleshed");
        shotTime = Time.time;
        // The bullet spawns at the position of the object that was hit, not at the gun, using the
        // hit stored by Update this frame.
        GameObject bullet = Instantiate(Bullet, hit.transform.position, Quaternion.identity);
        c_Audio.PlayOneShot(firesound);// bullet fire sound
        Rigidbody rb = bullet.GetComponent<Rigidbody>();
        rb.AddForce(transform.forward * 0f);// bullet force
        Destroy(bullet, 4.0f);// destroy bullet after four seconds

    }

    void NextMove()
    {
            // move is raised on every call, because the flag is cleared just before it is tested.
            stopmovementcheck = false;
            if (!stopmovementcheck)
            {
                move++;
                stopmovementcheck = true;
            }
        
        // Clearing this lets CheckPlayerRange start a fresh Wait1 for the new phase.
        coroutinecheck = false;
    }

    /// <summary>
    /// Ends the current sweep phase after five seconds; at 3 degrees per second, a phase turns the
    /// gun about 15 degrees.
    /// </summary>
    IEnumerator Wait1()//start coroutine if player is not in range 
    {
        yield return new WaitForSeconds(5);
        NextMove();
        OneNumberCheck = false;
    }
 
    void CheckPlayerRange()//check the range of player if isplayer in then stop laser movement and tracing on it
    {
        // While a target is locked the sweep pauses, but a Wait1 that is already running still
        // advances move when it finishes.
        if (!LaserMovementStopcheck)
        {
            // After phase 4 the counter wraps: it is set to 0 and NextMove raises it to 1, so the
            // phases run 2, 3, 4, 1, 2 and so on.
            if(move>4)
            {
                move = 0;
                NextMove();
            }

            if (move == 1)
            {
                {
                    if (!OneNumberCheck)
                    {
                        // Phases 1 and 4 tilt about the local x axis in opposite directions, and
                        // phases 2 and 3 turn about the local y axis in opposite directions, so
                        // each pair undoes roughly the other's 15 degrees.
                        transform.Rotate(Vector3.right * Time.deltaTime * 3);
                        // Only one Wait1 starts per phase; the flag stays set until NextMove
                        // clears it.
                        if (coroutinecheck == false)
                        {
                            StartCoroutine(Wait1());
                            coroutinecheck = true;
                        }
                    }
                }
            }

            if (move == 4)
            {
                    if (!OneNumberCheck)
                    {
                        transform.Rotate(Vector3.left * Time.deltaTime * 3);
                        if (coroutinecheck == false)
                        {
                            StartCoroutine(Wait1());
                            coroutinecheck = true;
                        }
                    }
             }

            if (move == 2)
            {
                {
                    if (!OneNumberCheck)
                    {
                        transform.Rotate(Vector3.up * Time.deltaTime * 3);
                        if (coroutinecheck == false)
                        {
                            StartCoroutine(Wait1());
                            coroutinecheck = true;
                        }
                    }
                }
            }
            if (move == 3)//Lassergun checking
            {
                  
                    if (!OneNumberCheck)
                    {
                        transform.Rotate(Vector3.down * Time.deltaTime * 3);
                        if (coroutinecheck == false)
                        {
                            StartCoroutine(Wait1());
                            coroutinecheck = true;
                        }
                    }
                
            }
           
            }

      


        if (Time.time > nextcheck)//check weather player is in laser range
        {
            nextcheck = Time.time + checkrate;
            // Any collider on detectionlayer within detectionradius of the gun (10 by default)
            // counts as a target.
            hitcollider = Physics.OverlapSphere(mytransform.position, detectionradius, detectionlayer);
            if (hitcollider.Length > 0)
            {
                // Only the first collider returned is faced; the gun aims straight at it and stops
                // sweeping until a later test finds nothing.
                transform.LookAt(hitcollider[0].transform.position);
                LaserMovementStopcheck = true;
            }
            else {
                LaserMovementStopcheck = false;
            }


        }
    }
}
