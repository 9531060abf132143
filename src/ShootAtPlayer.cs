/*
 * An enemy gun that turns to face the object tagged Player. While its check flag is false, it
 * fires a physics bullet from an emitter whenever the player is within range and shotInterval has
 * passed. ShootWhileMoving sets check to true during reloads, which pauses firing without stopping
 * the aiming.
 */
using UnityEngine;

public class ShootAtPlayer : MonoBehaviour
{


    public Transform target;
    public Rigidbody projectile;
    public bool check;


    public GameObject target1;
    public GameObject fireObject;
    public float maximumLookDistance = 30f;
    public float maximumAttackDistance = 10f;
    public float minimumDistanceFromPlayer = 2f;
    public float rotationDamping = 2;
    public float shotInterval = 0.5f;
    /// <summary>
    /// Shots need Time.time - shotTime &gt; shotInterval, so with the defaults 5.0 and 0.5 the
    /// first shot can come only after 5.5 seconds of game time.
    /// </summary>
    private float shotTime = 5.0f;

    public GameObject BulletEmiter;
    public GameObject Bullet;
    public float force;

    private AudioSource c_Audio;
    public AudioClip firesound;

    // Use this for initialization
    void Start()
    {
        target1 = GameObject.FindGameObjectWithTag("Player");

        // An AudioSource already on the object is reused; one is added only when none exists.
        if (GetComponent<AudioSource>() == null)
        {
            c_Audio = gameObject.AddComponent<AudioSource>();
        }
        else
        {
            c_Audio = GetComponent<AudioSource>();
        }
        c_Audio.volume = 0.4f;
    }

    // Update is called once per frame
    void Update()
    {
        if (target1)
        {
            // The object turns toward the player every frame, even while check blocks firing.
            transform.LookAt(target1.transform);
            if (check == false)
            {
                float playerDistance = Vector3.Distance(target1.transform.position, transform.position);
                // With the defaults, the 10 attack distance is the tighter limit, so shots happen
                // within 10 units.
                if (playerDistance <= maximumLookDistance && playerDistance <= maximumAttackDistance && Time.time - shotTime > shotInterval)
                {
                    Shoot2();
                    // Sends Damage with 10 to this object and its parents after each shot; no
                    // error is raised if nothing handles it.
                    transform.SendMessageUpwards("Damage", 10, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    void Shoot()
    {
        shotTime = Time.time;
        Rigidbody rocket = Instantiate(projectile, transform.position + (target.position - transform.position).normalized, Quaternion.LookRotation(target.position - transform.position));


        Rigidbody rocketInstance = Instantiate(projectile, transform.position, transform.rotation);
        rocketInstance.AddForce(transform.forward * 500f);
    }
    void Shoot2()
    {
        shotTime = Time.time;

        GameObject bulletHandler = Instantiate(Bullet, BulletEmiter.transform.position, BulletEmiter.transform.rotation);
        c_Audio.PlayOneShot(firesound);
        Rigidbody bulletInstance = bulletHandler.GetComponent<Rigidbody>();
        // The push follows this object's forward axis, not the emitter's, and each bullet is
        // destroyed after 4 seconds.
        bulletInstance.AddForce(transform.forward * force);
        Destroy(bulletHandler, 4.0f);
    }
}
