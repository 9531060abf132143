/*
 * Every frame, pins clones of the three sniper prefabs to their matching scene markers, looked up
 * by name, and turns them toward the object tagged MainCamera.
 */
using UnityEngine;

public class SniperPositionChange : MonoBehaviour
{
    public GameObject Player;
    // Use this for initialization
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("MainCamera");
    }

    // Update is called once per frame
    void Update()
    {
        // The lookups run every frame; the marker for this clone's name must exist, or reading its
        // transform fails.
        GameObject SniperPos = GameObject.Find("SniperPos1");
        GameObject SniperPos1 = GameObject.Find("SniperPos1a");
        GameObject SniperPos2 = GameObject.Find("SniperPos2a");

        if (gameObject.name == ("SniperSoldier(Clone)"))
        {
            transform.position = SniperPos.transform.position;
        }
        if (gameObject.name == ("SniperSoldier 1(Clone)"))
        {
            transform.position = SniperPos1.transform.position;
        }
        if (gameObject.name == ("SniperSoldier 2(Clone)"))
        {
            transform.position = SniperPos2.transform.position;
        }
        transform.LookAt(Player.transform);
    }
}
