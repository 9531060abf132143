/*
 * Tests that drive the animal AI scripts and the mission and cutscene scripts of each level
 * through a built scene, stepping simulated time with Run and calling collision and trigger
 * messages by hand. Most tests build a scene with an FPS player, wire a script with Wired or Add,
 * call Load, then step time in slices that land just before and just after each expected change.
 * The timings, positions and texts in the assertions are the behaviour the level scripts must
 * keep. UIControllerGamePlay.timeCount is static, so its value is shared by every script and test
 * in the run.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>The animals and the level scripts (mission triggers and cutscenes).</summary>
public class LevelTests : SceneTest
{
    /// <summary>
    /// Set by PlayerScene; later calls replace it, so each test must call PlayerScene before
    /// anything reads it.
    /// </summary>
    FPSPlayer player;
    /// <summary>
    /// Collider on the player object; tests pass it in trigger and collision messages so the
    /// scripts see the player as the one entering or touching.
    /// </summary>
    Collider playerCollider;

    /// <summary>
    /// Builds a new scene holding the player tagged "Player", which the level scripts test for to
    /// tell the player from other colliders.
    /// </summary>
    GameObject PlayerScene(Vector3 at = default)
    {
        GameObject scene = Scene();
        player = Add<FPSPlayer>(scene, "FPS Player", at);
        player.tag = "Player";
        playerCollider = player.gameObject.AddComponent<Collider>();
        return scene;
    }

    /// <summary>
    /// Prefab tagged "Fade" with a PainFade; the hurt tests later find it by that tag to read the
    /// flash the script set up.
    /// </summary>
    static GameObject PainFadePrefab()
    {
        GameObject fade = Prefab("PainFade", "Fade");
        fade.AddComponent<PainFade>();
        return fade;
    }

    /// <summary>
    /// Object with the Animator and NavMeshAgent that the cutscene scripts drive; tests read its
    /// animator bools and position.
    /// </summary>
    static GameObject Walker(GameObject scene, string name, Vector3 at = default)
    {
        GameObject walker = Make(name, scene, at);
        walker.AddComponent<Animator>();
        walker.AddComponent<NavMeshAgent>();
        return walker;
    }

    static bool Bool(GameObject go, string name) { return go.GetComponent<Animator>().GetBool(name); }

    /// <summary>The host's physics: the collider stays in contact with the object for the given seconds.</summary>
    static void Stay(Component on, Collider who, float seconds)
    {
        // Sends one contact message per 0.05 s step; for example 19 s gives Math.Round(380) = 380
        // steps and 0.1 s gives 2.
        for (int i = 0; i < (int)Math.Round(seconds / 0.05f); i++)
        {
            on.gameObject.SendMessage("OnCollisionStay", new Collision(who));
            Run(0.05f);
        }
    }

    [Fact]
    public void PolarBearPatrolsWalksRunsAndPunchesByDistance()
    {
        // The player starts 100 units away so the bear starts out patrolling, not chasing.
        GameObject scene = PlayerScene(new Vector3(0, 0, 100));
        PolarBearAI1 bear = Add<PolarBearAI1>(scene, "Bear");
        Animation anim = bear.gameObject.AddComponent<Animation>();
        bear.waypoints = new[] { Make("W0", scene, new Vector3(20, 0, 0)).transform, Make("W1", scene, new Vector3(20, 0, 20)).transform };
        bear.target = new[] { player.transform };
        Load(scene);
        Run(1f);
        Assert.True(bear.chalo && anim.IsPlaying("walk"));
        // After 1 s of walking toward W0 at x = 20, the bear should have moved about 2.1 units
        // along x.
        Assert.InRange(bear.transform.position.x, 2.05f, 2.15f);
        // From far to near: 20 units away gives the walk clip, 8 the run clip and 1.5 the punch;
        // chalo is false once the bear reacts to the player.
        foreach ((float away, string clip) in new[] { (20f, "walk"), (8f, "run"), (1.5f, "punchFrontal") })
        {
            player.transform.position = bear.transform.position + new Vector3(0, 0, away);
            Run(0.1f);
            Assert.True(anim.IsPlaying(clip));
            Assert.False(bear.chalo);
        }
    }

    [Fact]
    public void PolarBearTouchingTheCylinderHurtsThePlayerAndFlashesThePain()
    {
        GameObject scene = PlayerScene();
        PolarBearAI1 bear = Add<PolarBearAI1>(scene, "Bear");
        bear.gameObject.AddComponent<Animation>();
        bear.waypoints = new[] { Make("W0", scene, new Vector3(50, 0, 0)).transform };
        // With the waypoint as target, the bear does not chase the player in this test.
        bear.target = bear.waypoints;
        bear.painFadeObj = PainFadePrefab();
        Collider rock = Add<Collider>(scene, "Rock");
        Collider cylinder = Add<Collider>(scene, "Cylinder");
        cylinder.tag = "cylender";
        Load(scene);
        // A collider not tagged "cylender" must leave the player at full health.
        bear.gameObject.SendMessage("OnCollisionEnter", new Collision(rock));
        Assert.Equal(100f, player.hitPoints);
        bear.gameObject.SendMessage("OnCollisionEnter", new Collision(cylinder));
        // Touching the tagged cylinder takes 90 of the 100 hit points.
        Assert.Equal(10f, player.hitPoints);
        PainFade fade = GameObject.FindGameObjectWithTag("Fade").GetComponent<PainFade>();
        // The flash is expected to last 0.75 s at alpha 0.44.
        Assert.Equal((0.75f, 0.44f), (fade.fadeLength, fade.fadeColor.a));
    }

    [Fact]
    public void BoarFoxAndGoatLoopThroughTheirWaypointsRunning()
    {
        GameObject scene = Scene();
        Transform[] points = { Make("W0", scene, new Vector3(2, 0, 0)).transform, Make("W1", scene, new Vector3(2, 0, 2)).transform };
        Transform[] animals =
        {
            Add<BoaarAi>(scene).transform, Add<FoxAI>(scene).transform, Add<GoatAI>(scene).transform,
        };
        foreach (Transform animal in animals) animal.gameObject.AddComponent<Animation>();
        // One waypoint array is shared by all three animals, so their moves can be checked against
        // the same numbers.
        animals[0].GetComponent<BoaarAi>().waypoints = animals[1].GetComponent<FoxAI>().waypoints = animals[2].GetComponent<GoatAI>().waypoints = points;
        Load(scene);
        Run(1.9f);
        // After 1.9 s each animal is past W0 and at z = 2 * 1.95 - 2 = 1.9 on the way to W1.
        Assert.All(animals, a => Assert.Equal(new Vector3(2, 0, 2 * 1.95f - 2), a.position));
        Run(1f);
        // One second later it is heading back: z = 2 - (2 * 2.95 - 4) = 0.1, which shows the path
        // loops rather than stopping at the last point.
        Assert.All(animals, a => Assert.Equal(new Vector3(2, 0, 2 - (2 * 2.95f - 4)), a.position));
        Assert.All(animals, a => Assert.True(a.GetComponent<Animation>().IsPlaying("run")));
    }

    [Fact]
    public void AnimalCylinderEnteringThePlayerHurtsAndFlashesOthersDoNot()
    {
        GameObject scene = PlayerScene();
        Dmage damage = player.gameObject.AddComponent<Dmage>();
        damage.painFadeObj = PainFadePrefab();
        Collider other = Add<Collider>(scene, "Cylinder");
        // Only the collider with this exact name should count as an animal hit; the plain
        // "Cylinder" must do nothing.
        Collider animal = Add<Collider>(scene, "Cylinder for animal collision");
        Load(scene);
        player.gameObject.SendMessage("OnTriggerEnter", other);
        Assert.Equal(100f, player.hitPoints);
        player.gameObject.SendMessage("OnTriggerEnter", animal);
        Assert.Equal(10f, player.hitPoints);
        Assert.Equal(0.75f, GameObject.FindGameObjectWithTag("Fade").GetComponent<PainFade>().fadeLength);
    }

    [Fact]
    public void InjuredPointThanksThePlayerThenCompletesTheLevel()
    {
        GameObject scene = PlayerScene();
        // The InjuredMan and Civilians assigned here are the animators that the trigger sets
        // "injuredstop" on.
        Level1InjuredPoint point = Wired<Level1InjuredPoint>(scene, p =>
        {
            p.InjuredMan = Walker(scene, "Injured");
            p.Civilians = Walker(scene, "Civilian");
        });
        Load(scene);
        point.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Assert.True(Bool(point.InjuredMan, "injuredstop") && Bool(point.Civilians, "injuredstop"));
        Assert.True(point.ThankuPanel.activeSelf);
        Assert.Equal("Thank You Sargent", point.Thansks.text);
        // The thanks panel and text are cleared after about 3 s.
        Run(3.05f);
        Assert.True(!point.ThankuPanel.activeSelf && point.Thansks.text == "");
        // Level completion is expected between 4.95 s and 5.15 s after the trigger: hidden at
        // 4.95, shown at 5.15.
        Run(1.9f);
        Assert.False(point.LevelCompletePanel.activeSelf);
        Run(0.2f);
        Assert.True(point.LevelCompletePanel.activeSelf);
    }

    [Fact]
    public void TriggerEntriesByOthersThanThePlayerAreIgnored()
    {
        GameObject scene = PlayerScene();
        Collider civilian = Add<Collider>(scene, "Civilian");
        Level1InjuredPoint point = Wired<Level1InjuredPoint>(scene, p =>
        {
            p.InjuredMan = Walker(scene, "Injured");
            p.Civilians = Walker(scene, "Civilians");
        });
        Level4Campanion companion = Wired<Level4Campanion>(scene, c => c.Civilian = Walker(scene, "Hurt"));
        CollisionLevelComplete end = Wired<CollisionLevelComplete>(scene);
        Load(scene);
        // A collider that is not the player enters all three triggers; after 6 s, longer than any
        // of their timers, no panel or soldier may be showing.
        foreach (Component trigger in new Component[] { point, companion, end }) trigger.gameObject.SendMessage("OnTriggerEnter", civilian);
        Run(6f);
        Assert.False(point.ThankuPanel.activeSelf || point.LevelCompletePanel.activeSelf || companion.FriendSoldier.activeSelf || end.LevelCompletePanel.activeSelf);

        // The same trigger still works for the player afterwards, completing the level about 2 s
        // later.
        end.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Run(1.9f);
        Assert.False(end.LevelCompletePanel.activeSelf);
        Run(0.2f);
        Assert.True(end.LevelCompletePanel.activeSelf);
    }

    [Fact]
    public void HeavyCutsceneMovesTheCameraThenCompletesWhenBothHeaviesAreDestroyed()
    {
        GameObject scene = PlayerScene();
        Level2HeavyDushman heavy = Wired<Level2HeavyDushman>(scene, h =>
        {
            h.speed = 5f;
            h.PlayerPosition = Make("PlayerPosition", scene, new Vector3(0, 0, 10));
            h.Loght = Make("Light", scene);
        });
        // Collider whose enabled flag is checked later; the cutscene should switch it off when it
        // ends.
        Collider trigger = heavy.gameObject.AddComponent<Collider>();
        Load(scene);
        heavy.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Assert.True(heavy.GiantDushman.activeSelf && heavy.Camera.activeSelf);
        // At speed 5 the camera should have reached PlayerPosition by 7.1 s.
        Run(7.1f);
        Assert.Equal(new Vector3(0, 0, 10), heavy.Camera.transform.position);
        Run(3f);
        // About 10 s in, the cutscene tears down its camera, light, first heavy and trigger, and
        // shows the two heavies that must be destroyed.
        Assert.True(!trigger.enabled && !heavy.Camera.activeSelf && !heavy.Loght.activeSelf && !heavy.GiantDushman.activeSelf);
        Assert.True(heavy.GiantDushman2.activeSelf && heavy.GaintDushman3.activeSelf);
        Run(5f);
        // Removing only one heavy must not complete the level, even after 4 s.
        UnityEngine.Object.Destroy(heavy.GiantDushman2);
        Run(4f);
        Assert.False(heavy.LevelCompletePanel.activeSelf);
        UnityEngine.Object.Destroy(heavy.GaintDushman3);
        // Once both heavies are gone, completion comes about 3 s later: not at 2.9 s, shown at 3.1
        // s.
        Run(2.9f);
        Assert.False(heavy.LevelCompletePanel.activeSelf);
        Run(0.2f);
        Assert.True(heavy.LevelCompletePanel.activeSelf);
    }

    [Fact]
    public void CivilianAsksForHelpWalksThenTheCutsceneFollowsItAndTheSpawnerStarts()
    {
        // The player stands at z = 8, between Point1 (7) and Point2 (14).
        GameObject scene = PlayerScene(new Vector3(0, 0, 8));
        Level3Crouch crouch = Wired<Level3Crouch>(scene, c =>
        {
            c.Civilian = Walker(scene, "Civilian");
            c.Player = c.FPSMAiunPlayer = player.gameObject;
            c.Point1 = Make("Point1", scene, new Vector3(0, 0, 7));
            c.Point2 = Make("Point2", scene, new Vector3(0, 0, 14));
        });
        Load(scene);
        crouch.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Assert.Equal("Sargent Please save me from these Bastards...", crouch.SimpleText.text);
        Assert.True(crouch.CivilianHelpPanel.activeSelf && Bool(crouch.Civilian, "injuredstop"));
        // By 5.5 s the civilian has reached Point1, the help panel is closed and the walk bool is
        // set.
        Run(5.5f);
        Assert.Equal(new Vector3(0, 0, 7), crouch.Civilian.transform.position);
        Assert.True(Bool(crouch.Civilian, "walk") && !crouch.CivilianHelpPanel.activeSelf);
        Run(10f);
        Assert.True(Bool(crouch.Civilian, "idle") && crouch.GoToSoldierpointLight.activeSelf);
        // One sound is expected to have been played once when the civilian stops at idle.
        Assert.Single(crouch.googo.PlayedOneShots);
        Run(2.1f);
        // The cutscene hides the player while its camera and the soldier panel are shown.
        Assert.True(crouch.Cutscenecamera.activeSelf && crouch.SoldierHelpPanel.activeSelf && !player.gameObject.activeSelf);
        Run(3f);
        Assert.True(Bool(crouch.Civilian, "crouch") && !Bool(crouch.Civilian, "walk"));
        // About 35 s in, control returns to the player and the next spawner is switched on.
        Run(15f);
        Assert.True(player.gameObject.activeSelf && !crouch.Cutscenecamera.activeSelf && crouch.ScriptSpawner2.activeSelf);
    }

    /// <summary>
    /// Wires a Level3Collision with a slider that fills to 4 and a mine at the origin; the player
    /// is moved first so distance checks on load see the new position.
    /// </summary>
    Level3Collision Defuse(GameObject scene, Vector3 playerAt)
    {
        player.transform.position = playerAt;
        return Wired<Level3Collision>(scene, d =>
        {
            d.Player = player.gameObject;
            d.slider = Make("Slider", scene);
            d.slider.AddComponent<Slider>().maxValue = 4f;
            d.Mine = Make("Mine", scene, new Vector3(0, 0, 0));
            d.Mine.AddComponent<ExplosiveObject>();
        });
    }

    [Theory]
    [InlineData(30f, true)]
    [InlineData(5f, false)]
    public void DefuseFillsTheSliderWarnsBlowsTheMineThenJudgesTheHitPoints(float playerEscape, bool won)
    {
        GameObject scene = PlayerScene();
        Level3Collision defuse = Defuse(scene, Vector3.zero);
        // Turned on so the test can check that leaving contact hides it.
        defuse.CloseParticle.SetActive(true);
        Load(scene);
        // Loading this script sets the shared mission timer to 150.
        Assert.Equal(150f, UIControllerGamePlay.timeCount);
        // 19 s of contact still shows the slider; 0.5 s more and then leaving contact hides it.
        Stay(defuse, playerCollider, 19f);
        Assert.True(defuse.slider.activeSelf);
        Stay(defuse, playerCollider, 0.5f);
        defuse.gameObject.SendMessage("OnCollisionExit");
        Assert.False(defuse.slider.activeSelf || defuse.CloseParticle.activeSelf);
        Run(1.1f);
        Assert.Equal("Run Run..", defuse.RunAway.text);
        Assert.True(defuse.warningtext.activeSelf);
        // The player escapes after the warning; the test expects z = 30 to be far enough to win
        // and z = 5 not.
        player.transform.position = new Vector3(0, 0, playerEscape);
        Run(3f);
        // Unity's bool check on a destroyed object is false, so this asserts the mine has
        // exploded.
        Assert.False(defuse.Mine);
        Run(2.1f);
        // Won and lost results are exclusive: exactly one of the complete and game over panels is
        // shown.
        Assert.Equal((won, !won), (defuse.LevelCcoomplete.activeSelf, defuse.GameOverPanel.activeSelf));
    }

    [Fact]
    public void DefuseTimeRunningOutDamagesTheMineInstead()
    {
        GameObject scene = PlayerScene();
        // The player starts 5 units from the mine, inside the z = 5 case that the test above
        // counts as a loss.
        Level3Collision defuse = Defuse(scene, new Vector3(0, 0, 5));
        Load(scene);
        // Half a second of contact starts the slider filling but is far too short to finish it.
        Stay(defuse, playerCollider, 0.5f);
        Run(0.35f);
        Assert.True(defuse.slider.GetComponent<Slider>().value > 0f);
        // The mission timer counts down through its last seconds.
        for (float left = 3f; left > 0.5f; left -= 0.05f)
        {
            Assert.True(defuse.Mine);
            UIControllerGamePlay.timeCount = left;
            Run(0.05f);
        }
        // Once the timer passes about 0.5 s, the mine is destroyed within the next 0.1 s even
        // though defusing never finished.
        Run(0.1f);
        Assert.False(defuse.Mine);
    }

    [Fact]
    public void SecondCameraCivilianWalksThanksThenCompletes()
    {
        GameObject scene = PlayerScene();
        Level32ndCamera cutscene = Wired<Level32ndCamera>(scene, c =>
        {
            c.Civilian = Walker(scene, "Civilian");
            c.destinationpoint = Make("Destination", scene, new Vector3(0, 0, 20));
            c.FPSMAinPlayer = player.gameObject;
        });
        Load(scene);
        // The cutscene starts on load with no trigger: the fader is shown and the player is
        // hidden.
        Assert.True(cutscene.Fader.activeSelf && !player.gameObject.activeSelf);
        Run(5.05f);
        Assert.Equal("Thank You Sargent...", cutscene.SimpleText.text);
        Assert.True(cutscene.ThankYouPanel.activeSelf && Bool(cutscene.Civilian, "walk"));
        // At 5.05 s the civilian is at z = 3.5 * 5.1 = 17.85, still short of the destination at
        // 20.
        Assert.Equal(new Vector3(0, 0, 3.5f * 5.1f), cutscene.Civilian.transform.position);
        Run(3.05f);
        Assert.False(cutscene.ThankYouPanel.activeSelf);
        Run(7f);
        // After about 15 s the player is back, the completer is shown and check2 is cleared.
        Assert.True(cutscene.LevelCompleter.activeSelf && player.gameObject.activeSelf && !cutscene.check2);
    }

    [Fact]
    public void EnabledPointRunsItsCutsceneOnEachEnable()
    {
        GameObject scene = PlayerScene();
        Level3OnEnabelPoint point = Wired<Level3OnEnabelPoint>(scene, p =>
        {
            p.Civilian = Walker(scene, "Civilian");
            p.Point4 = Make("Point4", scene, new Vector3(0, 0, 10));
            p.FPSMAinPlayer = player.gameObject;
        });
        Load(scene);
        // Turning the object off and on again must replay the same cutscene, so both rounds check
        // the same states.
        for (int round = 0; round < 2; round++)
        {
            Assert.True(!player.gameObject.activeSelf && point.Cutscenecamera.activeSelf && point.FadeOutPanel.activeSelf);
            Run(3f);
            Assert.Equal(new Vector3(0, 0, 10), point.Civilian.transform.position);
            Assert.True(Bool(point.Civilian, "crouch") && !Bool(point.Civilian, "walk"));
            // 8.05 s after each enable the player gets control back and Wave3 is switched on.
            Run(5.05f);
            Assert.True(player.gameObject.activeSelf && !point.Cutscenecamera.activeSelf && point.Wave3.activeSelf);
            point.gameObject.SetActive(false);
            point.gameObject.SetActive(true);
        }
    }

    [Fact]
    public void CompanionReplacesTheCivilianWithItsMessage()
    {
        GameObject scene = PlayerScene();
        Level4Campanion companion = Wired<Level4Campanion>(scene, c => c.Civilian = Walker(scene, "Civilian"));
        Load(scene);
        Assert.True(companion.Civilian.activeSelf);
        companion.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Assert.True(Bool(companion.Civilian, "injuredstop"));
        // About 2 s after the trigger, the soldier replaces the civilian and the spawner starts.
        Run(2.05f);
        Assert.True(companion.FriendSoldier.activeSelf && !companion.Civilian.activeSelf && companion.Spawner.activeSelf);
        Assert.Equal("Soldier John will help u now...", companion.SimpleText.text);
        // The message is cleared and its panel closed about 3 s after that.
        Run(3.05f);
        Assert.True(!companion.CivilianHelpPanel.activeSelf && companion.SimpleText.text == "");
    }

    [Fact]
    public void FollowedCivilianWaitsForThePlayerAndCompletesWhenThePlayerIsClose()
    {
        // The player starts 10 units behind the origin, so the civilian gets ahead of the player.
        GameObject scene = PlayerScene(new Vector3(0, 0, -10));
        Level5FollowCivilian follow = Wired<Level5FollowCivilian>(scene, f =>
        {
            f.Civilian = Walker(scene, "Civilian");
            f.Player = player.gameObject;
            f.Civilian2ndLastPoint = Make("SecondLast", scene, new Vector3(0, 0, 40));
            f.CivilianLastPoint = Make("Last", scene, new Vector3(0, 0, 45));
        });
        Load(scene);
        follow.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Run(3.1f);
        NavMeshAgent agent = follow.Civilian.GetComponent<NavMeshAgent>();
        Assert.True(follow.spawner.activeSelf && agent.enabled && Bool(follow.Civilian, "walk"));
        // By 5.6 s the civilian has stopped, its agent is off and it shows the follow me panel.
        Run(2.5f);
        float waitedAt = follow.Civilian.transform.position.z;
        Assert.True(!agent.enabled && Bool(follow.Civilian, "idle") && follow.FollowMePanel.activeSelf);
        // While the player stays far behind, the civilian keeps still and the level is not
        // completed; the panel is also closed again by then.
        Run(4.2f);
        Assert.Equal(waitedAt, follow.Civilian.transform.position.z);
        Assert.False(follow.FollowMePanel.activeSelf || follow.LevelCompletePanel.activeSelf);
        // Moving the player 5 units behind the civilian counts as close enough, completing the
        // level within 6 s.
        player.transform.position = follow.Civilian.transform.position - new Vector3(0, 0, 5);
        Run(6f);
        Assert.True(follow.LevelCompletePanel.activeSelf);
    }

    [Fact]
    public void RpgSceneStartsOnceOnItsTimeline()
    {
        GameObject scene = PlayerScene(new Vector3(0, 0, 50));
        Level8RpgScene rpg = Wired<Level8RpgScene>(scene, r =>
        {
            r.Civilian = Make("Civilian", scene);
            r.Civilian.AddComponent<LookAtPlayer>();
            r.Civilian.SetActive(false);
            r.FireScript = Make("Shooter", scene);
            r.FireScript.AddComponent<ShootAtPlayer>().enabled = false;
        });
        Load(scene);
        // The fade starts at once; the civilian, camera and spawner appear about 2 s later.
        rpg.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Assert.True(rpg.FadeOutPanel.activeSelf);
        Run(2.05f);
        Assert.True(rpg.Civilian.activeSelf && rpg.Camera.activeSelf && rpg.Spawner.activeSelf);
        Assert.False(rpg.FireScript.GetComponent<ShootAtPlayer>().enabled);
        // Shooting is turned on about 3 s after the scene appears.
        Run(3f);
        Assert.True(rpg.FireScript.GetComponent<ShootAtPlayer>().enabled && rpg.Camera.activeSelf);
        // A second entry must not restart the scene: within 1 s the camera is off and the civilian
        // looks at the player, and the camera stays off after that.
        rpg.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Run(1f);
        Assert.True(!rpg.Camera.activeSelf && rpg.Civilian.GetComponent<LookAtPlayer>().CheckLookAtPlayer);
        Run(3f);
        Assert.False(rpg.Camera.activeSelf);
    }

    (Level9Collisob, Level9SecondCol) MineScene(GameObject scene)
    {
        // Both mine scripts point at this one MineExplosion, so the timer and defuse tests act on
        // the same mine.
        MineExplosion mine = Add<MineExplosion>(scene, "Mine");
        Level9SecondCol second = null;
        Level9Collisob plant = Wired<Level9Collisob>(scene, p =>
        {
            p.Mine = mine.gameObject;
            // The second collider is wired inside the first builder and then switched off;
            // planting the bomb should switch it on. It is taken from the closure because Wired
            // returns only the outer script.
            second = Wired<Level9SecondCol>(scene, s =>
            {
                s.Mine = mine.gameObject;
                s.Player = player.gameObject;
                s.DisActiveFirstBomb = Make("FirstBomb", scene);
                s.slider = Make("Slider", scene);
                s.slider.AddComponent<Slider>().maxValue = 4f;
            });
            second.gameObject.SetActive(false);
            p.SecondColliderForSliderRun = second.gameObject;
        });
        return (plant, second);
    }

    [Theory]
    [InlineData(30f, true)]
    [InlineData(5f, false)]
    public void PlantedMineExplodesAfterTheWarningAndTheHouseGoes(float playerEscape, bool won)
    {
        GameObject scene = PlayerScene();
        (Level9Collisob plant, Level9SecondCol second) = MineScene(scene);
        second.BomBHouse.SetActive(true);
        Load(scene);
        // On load the mine is held by StopMine, and the shared timer is set to 480.
        Assert.True(plant.Mine.GetComponent<MineExplosion>().StopMine);
        Assert.Equal(480f, UIControllerGamePlay.timeCount);
        Stay(plant, playerCollider, 0.1f);
        Assert.True(plant.PlantBomb.activeSelf);
        // Called directly, as a UI button would, rather than through a message.
        plant.PlantBombFun();
        Assert.True(plant.WholeMine.activeSelf && !plant.PlantBomb.activeSelf && second.gameObject.activeSelf);
        plant.gameObject.SendMessage("OnCollisionExit");
        Assert.False(plant.PlantBomb.activeSelf);

        // 19.5 s of contact is 390 Stay steps, filling the slider past its hide point.
        Stay(second, playerCollider, 19.5f);
        // Contact after the slider passed 3.8 shows it no more.
        second.gameObject.SendMessage("OnCollisionStay", new Collision(playerCollider));
        Assert.False(second.slider.activeSelf);
        second.gameObject.SendMessage("OnCollisionExit");
        Run(1.1f);
        Assert.Equal("Run Run..", second.RunAway.text);
        player.transform.position = new Vector3(0, 0, playerEscape);
        Run(3f);
        // Whether the player escaped decides the blast: full 100 hit points when won, 0 when lost.
        Assert.Equal(won ? 100f : 0f, player.hitPoints);
        Run(2.1f);
        Assert.False(second.BomBHouse.activeSelf);
        // Winning shows level complete and hides the first bomb; losing shows game over and leaves
        // the first bomb shown.
        Assert.Equal((won, !won, won), (second.LevelCcoomplete.activeSelf, second.GameOverPanel.activeSelf, !second.DisActiveFirstBomb.activeSelf));
    }

    [Fact]
    public void MineIsReleasedWhenTheMissionTimerRunsOut()
    {
        GameObject scene = PlayerScene();
        (Level9Collisob plant, _) = MineScene(scene);
        Load(scene);
        Run(1f);
        Assert.True(plant.Mine.GetComponent<MineExplosion>().StopMine);
        // A timer of zero frees the mine within one 0.05 s step.
        UIControllerGamePlay.timeCount = 0f;
        Run(0.05f);
        Assert.False(plant.Mine.GetComponent<MineExplosion>().StopMine);
    }
}
