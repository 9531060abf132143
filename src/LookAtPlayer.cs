/*
 * Once CheckLookAtPlayer is true, the object turns every frame to face the object tagged Player,
 * which is found once at Start.
 */
using UnityEngine;

public class LookAtPlayer : MonoBehaviour
{
	GameObject player;
	public bool CheckLookAtPlayer;
	void Start(){
		player = GameObject.FindGameObjectWithTag ("Player");
	}


	void Update(){

		if (CheckLookAtPlayer) {
			transform.LookAt (player.transform.position);
		}
	}
}
