/*
 * Repeats the same wave of enemies until the count set by UIControllerGamePlay.spawn2 is reached.
 * Update counts down and starts SpawnWave on waves[nextWave]; in Waiting it checks once a second
 * for objects tagged "Flesh". When none remain, WaveCompleted either respawns the same wave
 * straight away or shows complteWindow. Each enemy appears at a random entry of spawnPoints.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class waveSpwner : MonoBehaviour {

	[System.Serializable]
	public class Wave
    {
		public string name;
		public Transform[] Enemy;
		public int count;
		public float rate;
        
    }
    public GameObject complteWindow;
	public enum SpawnState { Spawning,Waiting,Counting};
	public Wave[] waves;

	private int nextWave = 0;
	public float timeBetweenWaves=5f;
	public float waveCountDown;
	private SpawnState State = SpawnState.Counting;

	public Transform[] spawnPoints; //array contaning all spwanable transform point in map

	private float SearchCountdown = 1f; //check for how many enemy is there
	public int CountEnemies;


	private void Start(){
		waveCountDown = timeBetweenWaves;
	}

	private void Update()
    {
		
			// While Waiting, every frame returns here, so the countdown does not run during a
			// wave.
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
				// The countdown is not reset while a wave spawns, so this guard keeps a second
				// coroutine from starting on later frames.
				if (State != SpawnState.Spawning)
                        StartCoroutine(SpawnWave(waves[nextWave]));
				}
			else
			{
				waveCountDown -= Time.deltaTime;
			}
		
	}

	private void WaveCompleted() // when the gameobject is taging as flesh are all dead wavecomplete
	{
	
		Debug.Log("wave completed");
		State = SpawnState.Counting;
		waveCountDown = timeBetweenWaves;
        Debug.Log("wavesize" + waves.Length);
        // Respawns at once rather than after the countdown; nextWave is never changed, so the same
        // wave repeats. SpawnWave sets Spawning immediately, which keeps Update from starting
        // another.
        if (UIControllerGamePlay.spawn2 != UIControllerGamePlay.counter && UIControllerGamePlay.spawn2 > CountEnemies)
        {
                StartCoroutine(SpawnWave(waves[nextWave]));
        }
        else
        {
            complteWindow.SetActive(true);
            // Off once the quota is met, so later countdowns do not reopen the window.
            enabled = false;
        }


    }

	private bool EnemyIsALive()
	{
        
        // Between checks this reports enemies as alive, so a cleared wave is noticed up to about
        // one second late.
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
		// Needs count no larger than Enemy.Length and rate above zero; at rate 4 the enemies come
		// 0.25 s apart.
		for (int i = 0; i < _wave.count; i++)
		{
			Transform e = _wave.Enemy[i];
			SpawnEnemy(e);
			yield return new WaitForSeconds(1f / _wave.rate);
		}
		State = SpawnState.Waiting;
        yield break;

	}

	void SpawnEnemy(Transform _enemy)
	{
        // Uses the same cap as WaveCompleted; a skipped enemy still takes its delay, and
        // CountEnemies is not reset here, so the cap covers all repeats.
        if (UIControllerGamePlay.spawn2 != UIControllerGamePlay.counter && UIControllerGamePlay.spawn2 > CountEnemies)
        {

                //Random Location
                Transform _spawnLocation = spawnPoints[Random.Range(0, spawnPoints.Length)];
                // The int form of Random.Range excludes its upper bound, so the index picked above
                // is valid as long as spawnPoints is not empty.
                Instantiate(_enemy, _spawnLocation.position, _spawnLocation.rotation);
                CountEnemies++;

        }
            Debug.Log("ContEnemies " + CountEnemies);
    }

}
