using UnityEngine;

/// <summary>
/// The mine of level 9: inert while StopMine is set; otherwise ExplodeMine blows it once, and each
/// FPSPlayer within radius loses damage hit points.
/// </summary>
public class MineExplosion : MonoBehaviour {
	public bool StopMine;
	public float radius = 10f;
	public float damage = 100f;
	private bool exploded;

	public void ExplodeMine()
	{
		// Level9SecondCol calls this every frame for 3 s; only the first call blows the mine.
		if (StopMine || exploded) {
			return;
		}
		exploded = true;
		foreach (FPSPlayer player in FindObjectsOfType<FPSPlayer> ()) {
			if (Vector3.Distance (player.transform.position, transform.position) <= radius) {
				player.hitPoints -= damage;
			}
		}
	}
}
