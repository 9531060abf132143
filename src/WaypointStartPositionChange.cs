using UnityEngine;
/// <summary>
/// Holds the object at the start waypoint until five seconds after start.
/// </summary>

public class WaypointStartPositionChange : MonoBehaviour {
	public GameObject StartWayPoint;
	public bool check = true;
    /// <summary>
    /// Find matches by exact object name; if nothing is found, check stays true and the object is
    /// never pinned.
    /// </summary>
    void OnEnable()
    {
        StartWayPoint= GameObject.Find ("WayPointStartPosition");
		if (StartWayPoint)

			check = false;
    
	}
	void Start(){
		// Pinning ends five seconds after Start whether or not a start waypoint was found.
		Invoke ("checkTrue", 5f);
	}
	void checkTrue(){
		check = true;
	}
    void Update()
    {
		if (check == false) {
			transform.position = StartWayPoint.transform.position;
			
		}

    }
}
