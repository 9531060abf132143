using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>Waves, enemies, turrets, projectiles and death effects.</summary>
public class EnemyTests : SceneTest
{
    /// <summary>
    /// Counts only objects active in the hierarchy, because FindGameObjectsWithTag skips inactive
    /// and destroyed ones.
    /// </summary>
    static int Alive(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

    /// <summary>
    /// Destroy goes through EngineStandIn.ScheduleDestroy, so the tests call Run before they count
    /// again.
    /// </summary>
    static void Kill(string tag)
    {
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(tag)) Object.Destroy(enemy);
    }

    /// <summary>
    /// Makes one marker per value at (x, 0, 0) under the scene and returns them in argument order,
    /// which the spawn-position checks rely on.
    /// </summary>
    static Transform[] Points(GameObject scene, params float[] xs)
    {
        return xs.Select(x => Make("Point" + x, scene, new Vector3(x, 0, 0)).transform).ToArray();
    }

    /// <summary>
    /// A single repeating wave: two copies of one Flesh-tagged enemy prefab, count 2 at rate 2,
    /// with one second between waves and spawn points at x 10 and x 20.
    /// </summary>
    waveSpwner Endless(GameObject scene)
    {
        Transform enemy = Prefab("Enemy", "Flesh").transform;
        return Wired<waveSpwner>(scene, w =>
        {
            w.timeBetweenWaves = 1f;
            w.spawnPoints = Points(scene, 10, 20);
            w.waves = new[] { new waveSpwner.Wave { Enemy = new[] { enemy, enemy }, count = 2, rate = 2f } };
        });
    }

    [Fact]
    public void EndlessWavesRepeatUntilTheQuotaIsMetThenShowTheCompleteWindow()
    {
        // spawn2 acts as the kill quota; with 3, the first wave places two enemies and its repeat
        // places only one, as traced below.
        UIControllerGamePlay.spawn2 = 3;
        GameObject scene = Scene();
        waveSpwner spawner = Endless(scene);
        Load(scene);
        // Nothing appears in the first 0.9 s, and both enemies exist by 1.9 s, each on one of the
        // two points.
        Run(0.9f);
        Assert.Equal(0, Alive("Flesh"));
        Run(1f);
        Assert.Equal(2, Alive("Flesh"));
        Assert.All(GameObject.FindGameObjectsWithTag("Flesh"), e => Assert.Contains(e.transform.position.x, new[] { 10f, 20f }));
        Kill("Flesh");
        // After both die and 1.2 s pass, the repeat stops at one enemy because CountEnemies has
        // reached 3, and the window stays hidden while that enemy lives.
        Run(1.2f);
        Assert.Equal((1, 3), (Alive("Flesh"), spawner.CountEnemies));
        Assert.False(spawner.complteWindow.activeSelf);
        Kill("Flesh");
        Run(2.5f);
        Assert.Equal(0, Alive("Flesh"));
        Assert.True(spawner.complteWindow.activeSelf);
    }

    [Fact]
    public void EndlessSpawnerPlacesNoneWhenTheKillsEqualTheQuota()
    {
        // The counter already equals the quota (4 of 4), so no enemy is placed and the complete
        // window opens within 3 s.
        UIControllerGamePlay.spawn2 = 4;
        UIControllerGamePlay.counter = 4;
        GameObject scene = Scene();
        waveSpwner spawner = Endless(scene);
        Load(scene);
        Run(3f);
        Assert.Equal((0, 0), (Alive("Flesh"), spawner.CountEnemies));
        Assert.True(spawner.complteWindow.activeSelf);
    }

    /// <summary>
    /// Wave one places two enemies at x 1 and x 2; wave two places one at x 3, each wave at its own
    /// points.
    /// </summary>
    WaveSpawnerCampaign3 Campaign(GameObject scene)
    {
        Transform enemy = Prefab("Enemy", "Flesh").transform;
        return Wired<WaveSpawnerCampaign3>(scene, w =>
        {
            w.timeBetweenWaves = 1f;
            w.waves = new[]
            {
                new WaveSpawnerCampaign3.Wave { Enemy = new[] { enemy, enemy }, count = 2, rate = 2f, spawnpointEnemy = Points(scene, 1, 2) },
                new WaveSpawnerCampaign3.Wave { Enemy = new[] { enemy }, count = 1, rate = 2f, spawnpointEnemy = Points(scene, 3) },
            };
        });
    }

    [Fact]
    public void CampaignWavesRunInOrderAtTheirSpawnPointsThenShowTheCompleteWindow()
    {
        // A quota of 10 is above the three enemies the waves hold, so only the wave list limits
        // this run.
        UIControllerGamePlay.spawn2Campaign3 = 10;
        GameObject scene = Scene();
        WaveSpawnerCampaign3 spawner = Campaign(scene);
        Load(scene);
        Run(2f);
        Assert.Equal(new[] { 1f, 2f }, GameObject.FindGameObjectsWithTag("Flesh").Select(e => e.transform.position.x));
        Kill("Flesh");
        // The pause after a cleared wave is longer than 1.5 s and at most 3 s; the second wave
        // then uses its point at x 3.
        Run(1.5f);
        Assert.Equal(0, Alive("Flesh"));
        Run(1.5f);
        Assert.Equal(new[] { 3f }, GameObject.FindGameObjectsWithTag("Flesh").Select(e => e.transform.position.x));
        Assert.False(spawner.complteWindow.activeSelf);
        Kill("Flesh");
        // Clearing the last wave shows the window, and the following 3 s confirm that the waves do
        // not start over.
        Run(1.5f);
        Assert.True(spawner.complteWindow.activeSelf);
        Run(3f);
        Assert.Equal(0, Alive("Flesh"));
    }

    [Fact]
    public void CampaignSpawnerStopsAtItsQuota()
    {
        // A quota of 1 cuts the first wave off after one of its two enemies.
        UIControllerGamePlay.spawn2Campaign3 = 1;
        GameObject scene = Scene();
        WaveSpawnerCampaign3 spawner = Campaign(scene);
        Load(scene);
        Run(2f);
        Assert.Equal((1, 1), (Alive("Flesh"), spawner.CountEnemies));
    }

    [Fact]
    public void RagdollCountsAKillPlaysADieSoundAndGoesAfterThreeSeconds()
    {
        GameObject prefab = Prefab("Ragdoll");
        prefab.AddComponent<AudioSource>();
        prefab.AddComponent<RagdollDestroy>().DieSounds = new[] { new AudioClip("die") };
        // Copying the prefab alone raises the kill counter to 1; the die sound is played by 2.9 s,
        // and the ragdoll is gone between 2.9 s and 3.1 s.
        GameObject ragdoll = Object.Instantiate(prefab);
        Assert.Equal(1, UIControllerGamePlay.counter);
        Run(2.9f);
        Assert.Equal("die", ragdoll.GetComponent<AudioSource>().PlayedOneShots.Single().name);
        Assert.True(ragdoll);
        Run(0.2f);
        Assert.False(ragdoll);
    }

    /// <summary>
    /// A unit vector (0.6² + 0.8² = 1), so Aim times a distance puts the player exactly that far
    /// away, and forward vectors compare with it directly.
    /// </summary>
    static readonly Vector3 Aim = new Vector3(0.6f, 0, 0.8f);

    ShootAtPlayer Shooter(GameObject scene, float playerDistance)
    {
        Make("Player", scene, Aim * playerDistance).tag = "Player";
        GameObject bullet = Prefab("Bullet", "Bullet");
        bullet.AddComponent<Rigidbody>();
        return Wired<ShootAtPlayer>(scene, s => { s.Bullet = bullet; s.force = 100f; });
    }

    [Fact]
    public void ShooterFacesThePlayerAndFiresAtItsIntervalFromFiveAndAHalfSeconds()
    {
        GameObject scene = Scene();
        ShootAtPlayer shooter = Shooter(scene, 8f);
        Load(scene);
        Assert.Equal(Aim, shooter.transform.forward);
        // The first shot comes between 5.4 s and 5.6 s and travels along Aim.
        Run(5.4f);
        Assert.Equal(0, Alive("Bullet"));
        Run(0.2f);
        GameObject bullet = GameObject.FindGameObjectWithTag("Bullet");
        Assert.Equal(Aim, bullet.GetComponent<Rigidbody>().velocity.normalized);
        Run(1.3f);
        Assert.Equal(3, Alive("Bullet"));
        Assert.Equal(3, shooter.GetComponent<AudioSource>().PlayedOneShots.Count);
        // Three bullets and three sounds exist by 6.9 s; setting check stops further fire, so the
        // sound count stays at 3.
        shooter.check = true;
        // The first bullet, fired between 5.4 s and 5.6 s, still exists at 9.2 s and is gone by
        // 10.2 s, so it lives roughly 3.6 s to 4.8 s.
        Run(2.3f);
        Assert.True(bullet);
        Run(1f);
        Assert.False(bullet);
        Assert.Equal(3, shooter.GetComponent<AudioSource>().PlayedOneShots.Count);
    }

    [Fact]
    public void ShooterHoldsFireBeyondItsAttackRange()
    {
        GameObject scene = Scene();
        // The player is fired on at 8 units but not at 10.5, which puts the attack range between
        // the two.
        Shooter(scene, 10.5f);
        Load(scene);
        Run(7f);
        Assert.Equal(0, Alive("Bullet"));
    }

    [Fact]
    public void PatrolWalksBetweenItsWaypointsAndStopsForEachReload()
    {
        GameObject scene = Scene();
        // The waypoints sit at x 0 and x 10 and are found by their tag, since the patrol's own
        // Waypoints array starts with two empty slots.
        GameObject[] points = Points(scene, 0, 10).Select(p => p.gameObject).ToArray();
        foreach (GameObject p in points) p.tag = "SoldierWaypointPoints";
        Load(scene);
        GameObject prefab = Prefab("SoldierWaypoint");
        NavMeshAgent agent = prefab.AddComponent<NavMeshAgent>();
        prefab.AddComponent<Animator>();
        GameObject gun = Make("Gun", prefab);
        gun.AddComponent<ShootAtPlayer>();
        ShootWhileMoving patrol = prefab.AddComponent<ShootWhileMoving>();
        patrol.Waypoints = new GameObject[2];
        patrol.criticalDistanceToWaypoint = 1f;
        // Instantiate remaps this reference to the copy's own Gun child, the one the test reads
        // back with GetComponentInChildren.
        patrol.NewShootingScript = gun;

        // The patrol starts at x -5 and moves at the agent's default speed of 3.5.
        patrol = Object.Instantiate(patrol, new Vector3(-5, 0, 0), Quaternion.identity);
        agent = patrol.GetComponent<NavMeshAgent>();
        ShootAtPlayer shooter = patrol.GetComponentInChildren<ShootAtPlayer>();
        Assert.Equal(points, patrol.Waypoints);
        // At 4.9 s it is still walking between the waypoints; by 5.2 s the agent is off, the gun's
        // check flag is set and Reload is on.
        Run(4.9f);
        Assert.True(agent.enabled);
        Assert.InRange(patrol.transform.position.x, 1f, 9f);
        Run(0.3f);
        float held = patrol.transform.position.x;
        Assert.True(!agent.enabled && shooter.check && patrol.GetComponent<Animator>().GetBool("Reload"));
        // The reload holds the position for 2 s; Reload clears before the agent returns, and by
        // 8.2 s the patrol walks again with check cleared.
        Run(2f);
        Assert.Equal(held, patrol.transform.position.x);
        Assert.False(patrol.GetComponent<Animator>().GetBool("Reload") || agent.enabled);
        Run(1f);
        Assert.True(agent.enabled && !shooter.check);
        // It reaches x 10 by 9.7 s, is heading back by 12.2 s, and by 18.2 s has stopped for the
        // next reload.
        Run(1.5f);
        Assert.Equal(10f, patrol.transform.position.x);
        Run(2.5f);
        Assert.InRange(patrol.transform.position.x, 0f, 9f);
        Run(6f);
        Assert.False(agent.enabled);
    }

    [Fact]
    public void SniperIsPinnedToItsPostAndFacesTheCamera()
    {
        GameObject scene = Scene();
        Make("SniperPos1", scene, new Vector3(0, 10, 0));
        // The camera is offset from the post by (15, 0, 20), length 25, so the sniper's forward
        // should be (0.6, 0, 0.8), which equals Aim.
        Make("Main Camera", scene, new Vector3(15, 10, 20)).tag = "MainCamera";
        Load(scene);
        GameObject prefab = Prefab("SniperSoldier");
        prefab.AddComponent<SniperPositionChange>();
        GameObject sniper = Object.Instantiate(prefab);
        Run(0.1f);
        // Moving the sniper off its post is undone within 0.05 s.
        sniper.transform.position = Vector3.zero;
        Run(0.05f);
        Assert.Equal(new Vector3(0, 10, 0), sniper.transform.position);
        Assert.Equal(Aim, sniper.transform.forward);
    }

    [Fact]
    public void SniperBarShrinksWithDamageAndDeathLeavesARagdoll()
    {
        GameObject scene = Scene();
        SniperDamage rpg = Add<SniperDamage>(scene, "SoldierRPG");
        SniperDamage plain = Add<SniperDamage>(scene, "Sniper");
        rpg.Ragdoll = plain.Ragdoll = Prefab("Ragdoll", "Ragdoll");
        rpg.HealthBar = plain.HealthBar = Make("HealthBar", scene);
        Load(scene);
        rpg.ApplyDamageToMe(60f);
        plain.ApplyDamageToMe(30f);
        Run(0.05f);
        Assert.Equal(0.94f, rpg.HealthBar.transform.localScale.x, 4);
        // Damage of 60 and 30 leaves 40 and 70 hit points, so both snipers start from 100.
        Assert.Equal((40f, 70f), (rpg.hitpoint, plain.hitpoint));
        // The last 40 takes the RPG soldier to 0; it vanishes only after the next step and leaves
        // one ragdoll at its position, while the other sniper stays.
        rpg.ApplyDamageToMe(40f);
        Assert.True(rpg);
        Run(0.05f);
        Assert.False(rpg);
        Assert.True(plain);
        Assert.Equal(1, Alive("Ragdoll"));
        Assert.Equal(rpg.transform.position, GameObject.FindGameObjectWithTag("Ragdoll").transform.position);
    }

    LasserGun Turret(GameObject scene, string targetTag)
    {
        // The target at (6, 0, 6) has a collider on layer 8 and starts inactive, so the turret
        // first sweeps with nothing to find.
        GameObject target = Make("Target", scene, new Vector3(6, 0, 6));
        target.tag = targetTag;
        target.layer = 8;
        target.AddComponent<Collider>();
        target.SetActive(false);
        GameObject bullet = Prefab("Bullet", "Bullet");
        bullet.AddComponent<Rigidbody>();
        return Wired<LasserGun>(scene, l =>
        {
            l.gameObject.AddComponent<LineRenderer>();
            // 1 << 8 is 256, the mask that selects only layer 8.
            l.detectionlayer = 1 << 8;
            l.Bullet = bullet;
        });
    }

    [Fact]
    public void TurretSweepsLocksOnItsLayerAndFiresAtThePlayerItHits()
    {
        GameObject scene = Scene();
        LasserGun turret = Turret(scene, "Player");
        Load(scene);
        // The sweep's yaw is 14° to 15° at 4.9 s and back near 0° at 9.9 s, with no shots while
        // the target is off.
        Run(4.9f);
        Assert.InRange(turret.transform.rotation.eulerAngles.y, 14f, 15f);
        Run(5f);
        Assert.InRange(turret.transform.rotation.eulerAngles.y, 0f, 1f);
        Assert.Equal(0, Alive("Bullet"));

        // Child 0 of the scene root is expected to be the target, the first object Turret makes;
        // enabling it starts the lock-on.
        GameObject.Find("Scene").transform.GetChild(0).gameObject.SetActive(true);
        Run(1.3f);
        // The target lies 6√2 ≈ 8.49 units from the origin, so for a turret at the origin, forward
        // times that distance lands on it only when the turret aims straight at it.
        Assert.Equal(new Vector3(6, 0, 6), turret.transform.position + turret.transform.forward * Vector3.Distance(Vector3.zero, new Vector3(6, 0, 6)));
        LineRenderer beam = turret.GetComponent<LineRenderer>();
        // The beam's far end stops 0.5 units short of the target along the aim.
        Assert.Equal(new Vector3(6, 0, 6) - turret.transform.forward * 0.5f, beam.GetPosition(1));
        int fired = Alive("Bullet");
        // One to three bullets are fired within 1.3 s of lock-on, then one or two more per second.
        Assert.InRange(fired, 1, 3);
        Run(1f);
        Assert.InRange(Alive("Bullet") - fired, 1, 2);
    }

    [Fact]
    public void TurretLocksOnAnyColliderOfItsLayerButFiresOnlyAtThePlayer()
    {
        GameObject scene = Scene();
        // The target is tagged Wall here: the beam still locks onto it, yet no bullet is fired in
        // 8 s.
        LasserGun turret = Turret(scene, "Wall");
        Load(scene);
        GameObject.Find("Scene").transform.GetChild(0).gameObject.SetActive(true);
        Run(8f);
        Assert.Equal(new Vector3(6, 0, 6) - turret.transform.forward * 0.5f, turret.GetComponent<LineRenderer>().GetPosition(1));
        Assert.Equal(0, Alive("Bullet"));
    }

    [Fact]
    public void LookAtPlayerTurnsOnlyWhileChecked()
    {
        GameObject scene = Scene();
        Make("Player", scene, new Vector3(10, 0, 0)).tag = "Player";
        LookAtPlayer looker = Add<LookAtPlayer>(scene);
        Load(scene);
        Assert.Equal(Vector3.forward, looker.transform.forward);
        // Until the flag is set, the looker keeps its default forward; once set, it turns toward
        // the player on +x.
        looker.CheckLookAtPlayer = true;
        Run(0.05f);
        Assert.Equal(Vector3.right, looker.transform.forward);
    }

    [Fact]
    public void RocketSpeedsUpExplodesOnAnyCollisionAndOtherwiseExpires()
    {
        GameObject scene = Scene();
        GameObject explosion = Prefab("Explosion", "Explosion");
        rocket first = Add<rocket>(scene, "Rocket");
        rocket second = Add<rocket>(scene, "Rocket2");
        foreach (rocket r in new[] { first, second })
        {
            r.gameObject.AddComponent<Rigidbody>();
            r.explosion = explosion;
            // A 90° yaw makes each rocket's forward +x, so its speed-up shows in velocity.x.
            r.transform.rotation = Quaternion.Euler(0, 90, 0);
        }
        Load(scene);
        Run(0.5f);
        float speed = first.GetComponent<Rigidbody>().velocity.x;
        Run(0.5f);
        Assert.True(first.GetComponent<Rigidbody>().velocity.x > speed && speed > 0f);
        Vector3 at = first.transform.position;
        // An untagged collider is enough to set the rocket off; the explosion appears where the
        // rocket was just before.
        first.gameObject.SendMessage("OnCollisionEnter", new Collision(Add<Collider>(scene)));
        Run(0.05f);
        Assert.False(first);
        Assert.True(GameObject.FindGameObjectWithTag("Explosion").transform.position == at);
        // The rocket that hits nothing still exists after 4.85 s and is gone by 5.05 s.
        Run(3.8f);
        Assert.True(second);
        Run(0.2f);
        Assert.False(second);
    }

    [Fact]
    public void BulletIsRemovedByEnvironmentTriggersOnly()
    {
        GameObject scene = Scene();
        DestroyBullet bullet = Add<DestroyBullet>(scene);
        Collider wall = Add<Collider>(scene, "Wall");
        Collider crate = Add<Collider>(scene, "Crate");
        wall.tag = "Environment";
        Load(scene);
        // The untagged crate leaves the bullet in place; only the collider tagged Environment
        // removes it.
        bullet.gameObject.SendMessage("OnTriggerEnter", crate);
        Run(0.05f);
        Assert.True(bullet);
        bullet.gameObject.SendMessage("OnTriggerEnter", wall);
        Run(0.05f);
        Assert.False(bullet);
    }

    [Fact]
    public void DeathEffectsPickTheBodyMaterialAndPlayTheirSounds()
    {
        var clip = new AudioClip("scream");
        // With sound_first at 1 the scripts play their sounds; setting it to 0 later silences a
        // new copy.
        PlayerPrefs.SetInt("sound_first", 1);
        GameObject scene = Scene();
        GameObject enemy = Make("Enemy 2_3", scene);
        EnemyDeathSound body = Add<EnemyDeathSound>(enemy);
        body.gameObject.AddComponent<Renderer>();
        body.deadBodyMaterials = Enumerable.Range(0, 4).Select(i => new Material("Body" + i)).ToArray();
        DeathSound death = Add<DeathSound>(scene);
        DieSounds die = Add<DieSounds>(scene);
        OnEnableDie onEnable = Add<OnEnableDie>(scene);
        death.soundClips = die.sounds = new[] { clip };
        onEnable.playerDieSound = clip;
        foreach (Component c in new Component[] { death, die, onEnable }) c.gameObject.AddComponent<AudioSource>();
        Load(scene);
        Assert.Equal("Body3", body.GetComponent<Renderer>().material.name);
        Assert.All(new Component[] { death, die, onEnable }, c => Assert.Single(c.GetComponent<AudioSource>().PlayedOneShots));
        // OnEnableDie plays again on each re-enable, which gives the second shot.
        onEnable.gameObject.SetActive(false);
        onEnable.gameObject.SetActive(true);
        Assert.Equal(2, onEnable.GetComponent<AudioSource>().PlayedOneShots.Count);

        PlayerPrefs.SetInt("sound_first", 0);
        GameObject silent = Object.Instantiate(death.gameObject);
        Run(0.05f);
        Assert.Empty(silent.GetComponent<AudioSource>().PlayedOneShots);
    }

    [Fact]
    public void SkinPoolFollowsSelectLevelAndTheIndexReachesCharacterDamage()
    {
        GameObject prefab = Prefab("Enemy");
        prefab.AddComponent<CharacterDamage>();
        GameObject skin = Make("Skin", prefab);
        skin.AddComponent<Renderer>();
        EnemyMaterialChanger changer = skin.AddComponent<EnemyMaterialChanger>();
        // Instantiate remaps parentEnemy to each copy's root, where CharacterDamage receives the
        // chosen skin index.
        changer.enemyMaterials = Enumerable.Range(0, 5).Select(i => new Material("Skin" + i)).ToArray();
        changer.parentEnemy = prefab;
        // Pairs of SelectLevel and expected pool size: levels 0, 1 and 2 use 2, 3 and 4 skins,
        // level 3 stays at 4, and levels 4 and 7 use all 5.
        foreach ((int level, int pool) in new[] { (0, 2), (1, 3), (2, 4), (3, 4), (4, 5), (7, 5) })
        {
            PlayerPrefs.SetInt("SelectLevel", level);
            // Forty copies per level are expected to bring every index of the pool into the random
            // picks, and none outside it.
            GameObject[] enemies = Enumerable.Range(0, 40).Select(i => Object.Instantiate(prefab)).ToArray();
            Run(0.05f);
            var picks = enemies.Select(e => e.GetComponentInChildren<EnemyMaterialChanger>().rand).ToArray();
            Assert.Equal(Enumerable.Range(0, pool), picks.Distinct().OrderBy(i => i));
            Assert.All(enemies, e => Assert.Equal("Skin" + e.GetComponent<CharacterDamage>().damageBodyIndex,
                e.GetComponentInChildren<Renderer>().material.name));
            foreach (GameObject e in enemies) Object.Destroy(e);
        }
    }

    [Fact]
    public void StartWaypointHoldsTheObjectForFiveSecondsWhenItExists()
    {
        GameObject scene = Scene();
        // Only this scene has a WayPointStartPosition object; the second scene lacks one.
        Make("WayPointStartPosition", scene, new Vector3(5, 0, 5));
        WaypointStartPositionChange held = Add<WaypointStartPositionChange>(scene);
        WaypointStartPositionChange free = Add<WaypointStartPositionChange>(Scene());
        Load(free.transform.parent.gameObject);
        Load(scene);
        held.transform.position = free.transform.position = Vector3.one;
        // Through 4.8 s the held object is put back at (5, 0, 5), while the free one stays where
        // it was moved.
        Run(4.8f);
        Assert.Equal((new Vector3(5, 0, 5), Vector3.one), (held.transform.position, free.transform.position));
        // By 5.1 s the hold has ended, so a moved object stays where it is put.
        Run(0.3f);
        held.transform.position = Vector3.one;
        Run(0.1f);
        Assert.Equal(Vector3.one, held.transform.position);
    }
}
