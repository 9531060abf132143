using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SniperDamage : MonoBehaviour
{
    public GameObject Ragdoll;
    public GameObject HealthBar;
    // Use this for initialization
    public float hitpoint = 100.0f;
    // Set by the first Die, so a further call before the destroy spawns no second ragdoll.
    private bool dead;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Update catches a death caused by the last hit, because ApplyDamageToMe checks health
        // before subtracting.
        if (hitpoint <= 0.0f)
        {
            Die();
        }
    }
    public void ApplyDamageToMe(float damage)
    {
        if (hitpoint <= 0.0f)
        {
            Die();
        }
        if (gameObject.name == "SoldierRPG")
        {
            Debug.Log("Doubleinside " + damage);
            if (HealthBar.transform.localScale.x > 0)
            {
                // The bar shrinks by damage / 1000, e.g. a hit of 100 takes 0.1 off its x scale,
                // and stops at 0; only SoldierRPG has a bar.
                HealthBar.transform.localScale = new Vector3(Mathf.Max(0f, HealthBar.transform.localScale.x - (damage / 1000)), HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
            }
        }

        hitpoint -= damage;
    }

    void Die()
    {
        if (dead)
        {
            return;
        }
        dead = true;
        // Destroy takes effect at the end of the frame, so the ragdoll still spawns at the current
        // position.
        Destroy(gameObject, 0.0f);
        Instantiate(Ragdoll, transform.position, Quaternion.identity);
    }
}
