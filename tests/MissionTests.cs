/*
 * Drives the gameplay controller, the loading bar, the mission-complete rewards, the objective
 * panel and the story ending through frames of simulated time, and checks panels, texts, time
 * scale, prefs and ads. Each scenario writes PlayerPrefs first and builds an inactive scene whose
 * components are set up and wired. It then activates the scene with Load, so start-up code reads
 * those prefs. Run advances whole 0.05 s frames, so paired calls such as 1.9 s then 0.2 s bracket
 * the moment a panel or text changes. Static flags and timeCount on the controller are shared
 * state that tests set directly to trigger its reactions.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>Loading, the mission screen, its rewards and its typed panels.</summary>
public class MissionTests : SceneTest
{
    /// <summary>
    /// Set by LoadMission; xUnit creates a new instance for each test, so these never outlive one
    /// test.
    /// </summary>
    UIControllerGamePlay ui;
    FPSPlayer player;

    /// <summary>
    /// Writes the campaign prefs, builds the player, camera and controller, then activates the
    /// scene. Campaign 2 stores the level under SelectedLevelCompaign2, and any other campaign
    /// stores it under SelectedLevelCompaign3. The setup callback runs after the arrays are filled
    /// but before Wiring, so fields it sets, such as stopstart, are kept rather than auto-filled.
    /// </summary>
    void LoadMission(int campaign3, int level, Action<UIControllerGamePlay> setup = null)
    {
        PlayerPrefs.SetInt("Campaign3", campaign3);
        PlayerPrefs.SetInt(campaign3 == 2 ? "SelectedLevelCompaign2" : "SelectedLevelCompaign3", level);
        GameObject scene = Scene();
        player = Add<FPSPlayer>(scene, "FPS Player");
        player.tag = "Player";
        Add<Camera>(scene, "Main Camera").tag = "MainCamera";
        ui = Wired<UIControllerGamePlay>(scene, u =>
        {
            u.FPSMain = player.gameObject;
            u.LevelsCamPaign3 = Objects(scene, "Level", 9);
            // Campaign starts sit at (i, 0, 5) and endless starts at (i, 0, -5), so the player's
            // position after load shows which start was used.
            u.CampaignPlayerPositions = Enumerable.Range(0, 9).Select(i => Make("CampaignStart" + i, scene, new Vector3(i, 0, 5))).ToArray();
            u.UnLimitedLevelPositions = Objects(scene, "Layout", 3);
            u.UnLimitPlayerPositions = Enumerable.Range(0, 3).Select(i => Make("EndlessStart" + i, scene, new Vector3(i, 0, -5))).ToArray();
            // Message i reads "Go i", so the typed text shows which level's message was picked.
            u.message = Enumerable.Range(0, 9).Select(i => "Go " + i).ToArray();
            u.Newmessage = new[] { "", "Hold" };
            u.Clips = new[] { new AudioClip("briefing") };
            setup?.Invoke(u);
        });
        Load(scene);
    }

    /// <summary>
    /// Closing the objective panel starts play, and one frame lets the controller react before the
    /// test changes health or time.
    /// </summary>
    void StartPlaying()
    {
        ui.OffObjectivePanel();
        Run(0.05f);
    }

    [Fact]
    public void LoadingBarFillsFromTheSceneLoadProgress()
    {
        GameObject scene = Scene();
        LoadLevelSlider slider = Wired<LoadLevelSlider>(scene);
        slider.fillbar.fillAmount = 0f;
        Load(scene);
        // No scene load is requested during the first 0.2 s; by 0.3 s exactly one scene,
        // "Only_de_city", has been requested.
        Run(0.2f);
        Assert.Empty(EngineStandIn.LoadedScenes);
        Run(0.1f);
        Assert.Equal(new[] { "Only_de_city" }, EngineStandIn.LoadedScenes);
        Run(0.15f);
        Assert.InRange(slider.fillbar.fillAmount, 0.1f, 0.5f);
        Run(1f);
        // After a further second the bar has stopped at 0.9, with the label "90%".
        Assert.Equal((0.9f, "90%"), (slider.fillbar.fillAmount, slider.LoadingPercentage.text));
    }

    [Fact]
    public void CampaignLayoutEnablesItsLevelAndMovesThePlayer()
    {
        // Campaign 2, level 3: only Level3 is switched on, the player lands on CampaignStart3 at
        // (3, 0, 5) and the wave spawner stays off. The level-3 target is 9, so the text reads
        // "9/0" as target/counter.
        LoadMission(2, 3);
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 9).Where(i => ui.LevelsCamPaign3[i].activeSelf));
        Assert.Equal(new Vector3(3, 0, 5), player.transform.position);
        Assert.False(ui.waveSpawnerObj.activeSelf);
        Assert.Equal(9, UIControllerGamePlay.spawn2Campaign3);
        Assert.Equal("9/0", ui.enemiesText.text);
    }

    [Fact]
    public void LaterCampaignLevelsAndTheEndlessLayoutSetTheirTargets()
    {
        // Level 7 raises the campaign target to 18.
        LoadMission(2, 7);
        Assert.Equal(18, UIControllerGamePlay.spawn2Campaign3);

        // Clears the first scene so that the second load starts from an empty world.
        EngineStandIn.Reset();
        // Campaign 1 turns the wave spawner on and makes exactly one of the three layouts active.
        // The test does not fix which one, so it reads the active index and checks that the player
        // stands on the matching start at (layout, 0, -5).
        LoadMission(1, 4);
        Assert.True(ui.waveSpawnerObj.activeSelf);
        int layout = Enumerable.Range(0, 3).Single(i => ui.UnLimitedLevelPositions[i].activeSelf);
        Assert.Equal(new Vector3(layout, 0, -5), player.transform.position);
        Assert.Equal(9, UIControllerGamePlay.spawn2);
        Assert.Equal("9/0", ui.enemiesText.text);
    }

    [Fact]
    public void BriefingIsTypedThenClosesAndTheHudTicks()
    {
        PlayerPrefs.SetInt("Cash", 75);
        LoadMission(2, 1);
        Run(0.05f);
        // Level 1 starts with 420 s, shown as "07:00", a target of 7 and full health; the cash
        // label shows the 75 written before load.
        Assert.Equal(("07:00", "7/0", 1f, "75"), (ui.timeText.text, ui.enemiesText.text, ui.healthImg.fillAmount, ui.totalScoreText.text));
        // The briefing text stays empty for about 2 s, is then typed a few letters at a time, and
        // is complete by about 2.75 s while the clock still reads "07:00".
        Run(1.9f);
        Assert.Equal("", ui.objectiveText.text);
        Run(0.2f);
        Assert.InRange(ui.objectiveText.text.Length, 1, 3);
        Run(0.5f);
        Assert.Equal("Go 1", ui.objectiveText.text);
        Assert.True(ui.ObjectivePanel.activeSelf);
        Assert.Equal("07:00", ui.timeText.text);
        // About a second after the message completes, the panel closes and the gameplay audio
        // starts.
        Run(1f);
        Assert.False(ui.ObjectivePanel.activeSelf);
        Assert.True(ui.GamePlay.isPlaying);
        Run(5f);
        // Five seconds later timeCount lies between 414 and 415, so the countdown from 420 began
        // around when the panel closed.
        Assert.InRange(UIControllerGamePlay.timeCount, 414f, 415f);
        Assert.StartsWith("06:5", ui.timeText.text);
        // With the statics set directly, 65.9 s displays as "01:05" using whole seconds only, and
        // counter 2 fills the right side of "7/2".
        UIControllerGamePlay.counter = 2;
        UIControllerGamePlay.timeCount = 65.9f;
        Run(0.05f);
        Assert.Equal(("01:05", "7/2"), (ui.timeText.text, ui.enemiesText.text));
    }

    [Fact]
    public void FollowUpMessageStopsTimeAtItsLastLetterAndClosesOnceTimeRuns()
    {
        // With LevelAi 1 a second message appears: the briefing closes by 4 s, the panel reopens
        // by 8 s, and once "Hold" is fully typed the time scale is 0. While time is stopped the
        // panel stays open for 3 more seconds; after Resume it closes within about a second.
        PlayerPrefs.SetInt("LevelAi", 1);
        LoadMission(2, 1);
        Run(4f);
        Assert.False(ui.ObjectivePanel.activeSelf);
        Run(4f);
        Assert.True(ui.ObjectivePanel.activeSelf);
        Run(1f);
        Assert.Equal(("Hold", 0f), (ui.objectiveText.text, Time.timeScale));
        Run(3f);
        Assert.True(ui.ObjectivePanel.activeSelf);
        ui.Resume();
        Run(1.1f);
        Assert.False(ui.ObjectivePanel.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void RunningOutOfTimeOrHealthAtOrBelowPointNineSevenShowsGameOverAndAsksForOneAd(bool timeOut)
    {
        // stopstart is preset so Wiring leaves it true. Health 0.98 does not end the game, but
        // 0.97 does, and so does the clock running down from 0.1. Either way the game-over panel
        // shows, hitPoints is forced to 0 and exactly one ad is requested.
        LoadMission(2, 0, u => u.stopstart = true);
        StartPlaying();
        player.hitPoints = 0.98f;
        Run(1f);
        Assert.False(ui.GameOverPanel.activeSelf);
        if (timeOut) UIControllerGamePlay.timeCount = 0.1f; else player.hitPoints = 0.97f;
        Run(1f);
        Assert.True(ui.GameOverPanel.activeSelf);
        Assert.Equal(0f, player.hitPoints);
        Assert.Single(Advertisement.Shown);
    }

    [Fact]
    public void StaticFlagsDriveThePausedOverAndCompletePanels()
    {
        LoadMission(2, 0, u => u.stopstart = true);
        // Within one frame of setting pause, the pause panel is shown.
        UIControllerGamePlay.pause = true;
        Run(0.05f);
        Assert.True(ui.PausePanel.activeSelf);
        UIControllerGamePlay.pause = false;
        UIControllerGamePlay.gameOver = true;
        // GamePlayPanel is re-shown first so the test can prove that gameOver hides it along with
        // the pause panel.
        ui.GamePlayPanel.SetActive(true);
        Run(0.05f);
        Assert.True(!ui.PausePanel.activeSelf && !ui.GamePlayPanel.activeSelf && ui.GameOverPanel.activeSelf);
        UIControllerGamePlay.gameOver = false;
        // missionComplete opens its panel after a delay between 0.9 and 1.1 s. Once the panel is
        // hidden by hand, it is not reopened during the next 2 s, even though the flag stays set.
        UIControllerGamePlay.missionComplete = true;
        Run(0.9f);
        Assert.False(ui.MissionCompletePanel.activeSelf);
        Run(0.2f);
        Assert.True(ui.MissionCompletePanel.activeSelf);
        ui.MissionCompletePanel.SetActive(false);
        Run(2f);
        Assert.False(ui.MissionCompletePanel.activeSelf);
    }

    [Fact]
    public void MissionButtonsPauseReloadAndSetQuality()
    {
        // With the current level index set to 3, both NextButton calls and Retry record scene "3",
        // and Home records "MainMenu".
        EngineStandIn.LoadedLevel = 3;
        LoadMission(2, 4, u => u.stopstart = true);
        // Pausing stops time and requests one ad; Resume restores time scale 1 and hides the
        // panel.
        ui.PauseBtnFunction();
        Assert.True(ui.PausePanel.activeSelf && Time.timeScale == 0f);
        Assert.Single(Advertisement.Shown);
        ui.Resume();
        Assert.True(!ui.PausePanel.activeSelf && Time.timeScale == 1f);

        // In campaign 2, Next moves SelectedLevelCompaign2 from 4 to 5. After Campaign3 is
        // switched to 1, Next advances SelectedLevelCompaign3 instead, from the unset 0 to 1.
        ui.NextButton();
        Assert.Equal(5, PlayerPrefs.GetInt("SelectedLevelCompaign2"));
        PlayerPrefs.SetInt("Campaign3", 1);
        ui.NextButton();
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevelCompaign3"));
        ui.Retry();
        ui.Home();
        Assert.Equal(new[] { "3", "3", "3", "MainMenu" }, EngineStandIn.LoadedScenes);

        ui.SettingFun();
        Assert.True(ui.SettingPanel.activeSelf && Time.timeScale == 0f);
        ui.BackSettingButton();
        Assert.True(!ui.SettingPanel.activeSelf && Time.timeScale == 1f);

        var camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        // Each quality preset sets the light, the camera's far clip plane (100, 200 or 300) and
        // oka, and shows only its own tick.
        ui.SoftFun();
        Assert.Equal((false, 100f, false, true), (ui.Light.activeSelf, camera.farClipPlane, ui.oka.enabled, ui.SoftTick.activeSelf));
        ui.NormalFun();
        Assert.Equal((true, 200f, false, true), (ui.Light.activeSelf, camera.farClipPlane, ui.oka.enabled, ui.NormalTick.activeSelf));
        ui.HardFun();
        Assert.Equal((true, 300f, true, true), (ui.Light.activeSelf, camera.farClipPlane, ui.oka.enabled, ui.HardTick.activeSelf));
        Assert.False(ui.SoftTick.activeSelf || ui.NormalTick.activeSelf);
    }

    /// <summary>
    /// Sets the remaining time before the reward screen wakes, and turns stopbg and NextButton on
    /// first so tests can see whether the screen hides them.
    /// </summary>
    MissionCompleted Complete(float timeLeft)
    {
        UIControllerGamePlay.timeCount = timeLeft;
        GameObject scene = Scene();
        MissionCompleted done = Wired<MissionCompleted>(scene);
        done.stopbg.SetActive(true);
        done.NextButton.SetActive(true);
        Load(scene);
        return done;
    }

    /// <summary>
    /// Turning the object off and on re-runs its enable logic, which pays the reward again, so the
    /// tests can check the amount paid per enable.
    /// </summary>
    static void Again(MissionCompleted done)
    {
        done.gameObject.SetActive(false);
        done.gameObject.SetActive(true);
    }

    [Fact]
    public void EndlessRewardPaysLevelAndTimeBonusAndUnlocksTheNextLevelThenShowsAnAd()
    {
        // Campaign 1, level 4, with 125.7 s left: the bonuses read 14 and 12, and cash rises by 16
        // on each enable (16, then 32). InfinitySelectLevel goes from 4 to 5 but does not reach 6
        // on the second enable. About 2 s after load, the time scale drops to 0 and one ad is
        // shown.
        PlayerPrefs.SetInt("Campaign3", 1);
        PlayerPrefs.SetInt("SelectedLevelCompaign3", 4);
        PlayerPrefs.SetInt("InfinitySelectLevel", 4);
        MissionCompleted done = Complete(125.7f);
        Assert.Equal((14, 12), (MissionCompleted.missionCompleteBonus, MissionCompleted.timeBonus));
        Assert.Equal((16, 5), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("InfinitySelectLevel")));
        Assert.False(done.stopbg.activeSelf);
        Again(done);
        Assert.Equal((32, 5), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("InfinitySelectLevel")));

        Run(1.9f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Advertisement.Shown);
        Run(0.2f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Single(Advertisement.Shown);
    }

    [Fact]
    public void CampaignRewardAddsTheTimeBonusUpToLevelFiveAndAdvancesProgress()
    {
        // Campaign 2 with 100 s left: level 2 pays 510, sets SelectLevel to 1 and moves Compaign2
        // from 2 to 3. Level 8 pays 1100 and leaves SelectLevel at 16 and Compaign2 at 3; level 14
        // pays 150 and hides NextButton.
        PlayerPrefs.SetInt("Campaign3", 2);
        PlayerPrefs.SetInt("SelectedLevelCompaign2", 2);
        PlayerPrefs.SetInt("Compaign2", 2);
        MissionCompleted done = Complete(100f);
        Assert.Equal(510, PlayerPrefs.GetInt("Cash"));
        Assert.Equal((1, 3), (PlayerPrefs.GetInt("SelectLevel"), PlayerPrefs.GetInt("Compaign2")));

        PlayerPrefs.SetInt("SelectedLevelCompaign2", 8);
        PlayerPrefs.SetInt("SelectLevel", 16);
        Again(done);
        Assert.Equal(510 + 1100, PlayerPrefs.GetInt("Cash"));
        Assert.Equal((16, 3), (PlayerPrefs.GetInt("SelectLevel"), PlayerPrefs.GetInt("Compaign2")));
        Assert.True(done.NextButton.activeSelf);

        PlayerPrefs.SetInt("SelectedLevelCompaign2", 14);
        Again(done);
        Assert.Equal(510 + 1100 + 150, PlayerPrefs.GetInt("Cash"));
        Assert.False(done.NextButton.activeSelf);
    }

    [Fact]
    public void CareerRewardPaysCoinsByLevelAiAndRaisesTheCareerLevel()
    {
        // Career mode pays into TotalCoins rather than Cash. LevelAi 3 pays 52 with a bonus of 40
        // and raises level from 3 to 4; LevelAi 7 then pays 80 more while level stays at 4.
        PlayerPrefs.SetInt("CareerMode", 2);
        PlayerPrefs.SetInt("LevelAi", 3);
        PlayerPrefs.SetInt("level", 3);
        MissionCompleted done = Complete(125f);
        Assert.Equal((52, 4, 40), (PlayerPrefs.GetInt("TotalCoins"), PlayerPrefs.GetInt("level"), MissionCompleted.missionCompleteBonus));
        PlayerPrefs.SetInt("LevelAi", 7);
        Again(done);
        Assert.Equal((132, 4), (PlayerPrefs.GetInt("TotalCoins"), PlayerPrefs.GetInt("level")));
    }

    /// <summary>
    /// Builds the objective panel for the given campaign-2 level. The panel object is its own
    /// OncePanel, so hiding OncePanel hides the component's own object.
    /// </summary>
    OffObjecivePanel Objective(int level)
    {
        PlayerPrefs.SetInt("SelectedLevelCompaign2", level);
        GameObject scene = Scene();
        GameObject panel = Make("ObjectivePanel", scene);
        OffObjecivePanel objective = panel.AddComponent<OffObjecivePanel>();
        objective.OncePanel = panel;
        objective.message = new[] { "Move out" };
        Wiring.Wire(objective);
        Load(scene);
        return objective;
    }

    [Fact]
    public void ObjectiveForLevelZeroIsTypedThenShowsTheUi()
    {
        // Level 0: the briefing audio plays from load, and the text is partly typed at 0.3 s and
        // complete by 1.5 s, when the audio stops. About a second later the panel hides and
        // UiScript shows. Reopening the panel by hand hides it again within 2.5 s, without
        // retyping the text.
        OffObjecivePanel objective = Objective(0);
        Assert.True(objective.Audio_.isPlaying);
        Run(0.3f);
        Assert.InRange(objective.objectiveText.text.Length, 1, 7);
        Run(1.2f);
        Assert.Equal("Move out", objective.objectiveText.text);
        Assert.False(objective.Audio_.isPlaying);
        Assert.False(objective.UiScript.activeSelf);
        Run(1f);
        Assert.True(!objective.OncePanel.activeSelf && objective.UiScript.activeSelf);
        objective.OncePanel.SetActive(true);
        Run(2.5f);
        Assert.Equal(("Move out", false), (objective.objectiveText.text, objective.OncePanel.activeSelf));
    }

    [Fact]
    public void ObjectiveForOtherLevelsIsSkipped()
    {
        // Level 2 skips the briefing: the panel is already hidden and the UI shown right after
        // load.
        OffObjecivePanel objective = Objective(2);
        Assert.True(!objective.OncePanel.activeSelf && objective.UiScript.activeSelf);
    }

    [Fact]
    public void StoryEndingRecordsThePrefAndTypesItsMessage()
    {
        GameObject scene = Scene();
        // Enabling the ending writes StoryModeEnded = 3 immediately and has typed the whole
        // message within 1.5 s.
        OnEnableStoryModeEnded ending = Wired<OnEnableStoryModeEnded>(scene, e => e.message = new[] { "The end" });
        Load(scene);
        Assert.Equal(3, PlayerPrefs.GetInt("StoryModeEnded"));
        Run(1.5f);
        Assert.Equal("The end", ending.objectiveText.text);
    }
}
