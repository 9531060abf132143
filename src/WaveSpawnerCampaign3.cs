/*
 * Runs the campaign's waves of enemies as a state machine driven by Update. Counting ticks
 * waveCountDown down, then a SpawnWave coroutine spawns the current wave at that wave's own spawn
 * points, and Waiting checks once a second for objects tagged "Flesh". When none remain,
 * WaveCompleted resets the countdown and moves to the next wave, or on the last wave shows
 * complteWindow. Static counters on UIControllerGamePlay cap how many enemies are placed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class WaveSpawnerCampaign3 : MonoBehaviour {

	[System.Serializable]
	public class Wave
    {
		public string name;
		public Transform[] Enemy;
		public int count;
		public float rate;
		public Transform[] spawnpointEnemy;
    }
    public GameObject complteWindow;
    public GameObject playerPannel;

    public enum SpawnState { Spawning, Waiting, Counting };
	public Wave[] waves;

	private int nextWave = 0;
	public float timeBetweenWaves = 5f;
	public float waveCountDown;
	private SpawnState State = SpawnState.Counting;

	public Transform[] spawnPoints; //array contaning all spwanable transform point in map


	private float SearchCountdown = 1f; //check for how many enemy is there
	public int CountEnemies;
    private int max = 3, min;
    private int spawnpointcount;

	private void Start(){
		waveCountDown = timeBetweenWaves;
	}

	private void Update()
    {
		
			// While Waiting, the frame always returns here, so the countdown does not tick until
			// the wave is cleared.
			if (State == SpawnState.Waiting)
			{
					if (!EnemyIsALive())
					{
						//completing wave here
						Debug.Log("wave completed");
						WaveCompleted();
						return;
					}
					else
					{
						//still have enemies in scene
						return;
					}
			}
			if (waveCountDown <= 0)
			{
				
						// waveCountDown stays at or below zero until the wave completes, so this
						// guard keeps later frames from starting a second SpawnWave while one is
						// running.
						if (State != SpawnState.Spawning)
						{
							StartCoroutine(SpawnWave(waves[nextWave]));
						}
			}
			else
			{
				waveCountDown -= Time.deltaTime;
			}
		
	}

	private void WaveCompleted() // when the gameobject is taging as flesh are all dead wavecomplete
	{
		// Resets the index so the next wave starts at its first entry in spawnpointEnemy.
		spawnpointcount = 0;
		Debug.Log("wave completed");
		State = SpawnState.Counting;
		waveCountDown = timeBetweenWaves;
        Debug.Log("wavesize" + waves.Length);
        // On the last wave the spawner turns itself off, so Update neither reopens the window
        // nor indexes past the end of waves.
        if (nextWave + 1 == waves.Length)
        {
        
            Debug.Log("Level complete");
           complteWindow.SetActive(true);
         State = SpawnState.Waiting;
         enabled = false;
          
        }
        else
        {
            nextWave++;
        }

		
		
		
	}

	private bool EnemyIsALive()
	{
        
        // Between checks this reports enemies as alive, so a cleared wave is noticed up to about
        // one second after its last "Flesh" object goes away.
        SearchCountdown -= Time.deltaTime;
		if (SearchCountdown <= 0f)
		{
			SearchCountdown = 1f;
			if (GameObject.FindGameObjectsWithTag("Flesh").Length == 0)
			{
				return false;
			}

		}
		return true;
	}

	IEnumerator SpawnWave(Wave _wave)
	{
		State = SpawnState.Spawning;
		// Needs count no larger than Enemy.Length and rate above zero; at rate 2 the enemies come
		// 0.5 s apart.
		for (int i = 0; i < _wave.count; i++)
		{
			Transform e = _wave.Enemy[i];
			SpawnEnemy(e);
			yield return new WaitForSeconds(1f / _wave.rate);
		}
		// Waiting is set only after the last delay, so Update does not test for living enemies
		// while the wave is still being placed.
		State = SpawnState.Waiting;
        yield break;

	}

	void SpawnEnemy(Transform _enemy)
	{
                // Places an enemy only while CountEnemies is below spawn2Campaign3 and
                // spawn2Campaign3 differs from counter; a skipped enemy still uses its wave slot
                // and delay. CountEnemies is not reset between waves here, so the cap covers the
                // level total.
                if ((UIControllerGamePlay.spawn2Campaign3>CountEnemies)&& (UIControllerGamePlay.spawn2Campaign3 != UIControllerGamePlay.counter)) {

                    // spawnpointcount advances only on a real spawn, so each wave's
                    // spawnpointEnemy needs one entry per enemy actually placed.
                    Transform _spawnLocation =waves[nextWave].spawnpointEnemy[spawnpointcount];

                    Instantiate(_enemy, _spawnLocation.position, _spawnLocation.rotation);
                    CountEnemies++;
                    spawnpointcount ++;

                }
            Debug.Log("ContEnemies " + CountEnemies);
    }

}
