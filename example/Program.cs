// The start: does Unity's part for the main-menu scene, then for a campaign mission. It builds
// the scenes from the game's real classes, runs frames on the engine stand-in, presses buttons and
// enters triggers as a player would, and prints what the screens show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Reset has to come first: it empties PlayerPrefs, so any pref set before it would be lost.
EngineStandIn.Reset();
// With logging off, Debug.Log and LogError print nothing. Script exceptions are still kept in
// EngineStandIn.Errors, which are printed at the end.
Debug.unityLogger.logEnabled = false;
PlayerPrefs.SetInt("InfinitySelectLevel", 7);
PlayerPrefs.SetInt("Cash", 1250);

// Scene load: objects are built inactive, wired, then activated (Awake, OnEnable).
var scene = new GameObject("MainMenu");
// The scene root starts inactive, so components added under it get no Awake or OnEnable until the
// root is activated below. By then every field is wired.
scene.SetActive(false);
var menuObject = new GameObject("MenuController");
menuObject.transform.SetParent(scene.transform);
var menu = menuObject.AddComponent<mainmenu>();
// The grids are set before Wire because Wire fills only fields that are still null. These two
// arrays stay as built here.
menu.EndlessButtons = GridButtons("EndlessButton");
menu.EndlessBtnLock = GridButtons("EndlessBtnLock");
Wiring.Wire(menu);
// Wire creates each filled-in object inactive, so the panels that the scene would show at start
// are switched on by hand.
menu.MainMenuPanel.SetActive(true);
menu.ToBar.SetActive(true);
scene.SetActive(true);
// This first frame runs Start on every live behaviour, then Update once.
EngineStandIn.RunFrame(0.02f);
Show("Start (InfinitySelectLevel 7, cash label " + menu.TextChanger.text + ")");

Press("Next", menu.NextBtnEndlessCampaign);
Press("Next", menu.NextBtnEndlessCampaign);
Press("Previous", menu.PreviousBtnEndlessCampaign);
Press("Previous", menu.PreviousBtnEndlessCampaign);
Press("Previous", menu.PreviousBtnEndlessCampaign);
foreach (int code in new[] { 14, 8, 7, 1, 6, 11, 13, 20, 12 })
    Press("MenuChecker(" + code + ")", () => menu.MenuChecker(code));
Console.WriteLine("Campaign3 " + PlayerPrefs.GetInt("Campaign3") + ", TeamAllowed " + PlayerPrefs.GetInt("TeamAllowed")
    + ", URLs opened: " + string.Join(" ", EngineStandIn.OpenedUrls) + ", quit asked: " + EngineStandIn.QuitRequested);

// The mission scene: campaign level 2 (MenuChecker(7) chose the campaign, Campaign3 = 2).
UnityEngine.Object.Destroy(scene);
// Destroy waits for the end of a frame. This frame removes the menu objects, calls OnDisable and
// drops their invokes and coroutines before the mission is built.
EngineStandIn.RunFrame(0.02f);
// These two prefs stand in for the campaign's level-select buttons, which are not among the scripts.
PlayerPrefs.SetInt("SelectedLevelCompaign2", 1);
PlayerPrefs.SetInt("Compaign2", 1);
EngineStandIn.LoadedLevel = 2; // the mission scene's build index (Retry and Next reload it)
var mission = new GameObject("Mission");
// The mission root is kept inactive until its fields are set, for the same reason as the menu
// scene.
mission.SetActive(false);
var player = Child(mission, "FPS Player");
player.tag = "Player";
var fps = player.AddComponent<FPSPlayer>();
// The collider is handed to the end trigger by SendMessage further down. It also makes the player
// visible to the Physics queries.
var playerCollider = player.AddComponent<Collider>();
var mainCamera = Child(mission, "Main Camera");
mainCamera.tag = "MainCamera";
mainCamera.AddComponent<Camera>();
var ui = Child(mission, "UIControllerGamePlay").AddComponent<UIControllerGamePlay>();
ui.FPSMain = player;
ui.LevelsCamPaign3 = Enumerable.Range(0, 3).Select(i => Child(mission, "CampaignLevel" + i)).ToArray();
ui.CampaignPlayerPositions = Enumerable.Range(0, 3).Select(i => Child(mission, "PlayerStart" + i)).ToArray();
ui.CampaignPlayerPositions[1].transform.position = new Vector3(40, 0, 12);
ui.message = new[] { "Rescue the hostages", "Reach the bridge", "Clear the village" };
ui.Newmessage = new[] { "" };
ui.Clips = new[] { new AudioClip("briefing") };
// Wire runs after the arrays and the player are set, so it fills only the panels, texts and images
// left null. The HUD printout in Frames reads those.
Wiring.Wire(ui);
// The reward script is added to the wired panel, which is inactive, so its Awake waits until that
// panel is shown.
var rewards = ui.MissionCompletePanel.AddComponent<MissionCompleted>();
Wiring.Wire(rewards);
var levelEnd = Child(ui.LevelsCamPaign3[1], "LevelEnd").AddComponent<CollisionLevelComplete>();
levelEnd.LevelCompletePanel = ui.MissionCompletePanel;
mission.SetActive(true);

Console.WriteLine();
Console.WriteLine("== Mission: campaign level 2, player at " + player.transform.position);
Frames(2.1f, "briefing starts");
Frames(2.5f, "briefing typed");
Frames(1.1f, "briefing closed");
Frames(5.0f, "HUD ticking");
int cashBefore = PlayerPrefs.GetInt("Cash");
// The collider passed here does the physics engine's part, delivering OnTriggerEnter to each
// behaviour on the trigger's object that has that method.
levelEnd.SendMessage("OnTriggerEnter", playerCollider);
Frames(2.1f, "player entered the level's end trigger");
Console.WriteLine("   rewards: mission bonus " + MissionCompleted.missionCompleteBonus + ", time bonus " + MissionCompleted.timeBonus
    + ", cash " + cashBefore + " -> " + PlayerPrefs.GetInt("Cash") + ", SelectLevel " + PlayerPrefs.GetInt("SelectLevel")
    + ", Compaign2 " + PlayerPrefs.GetInt("Compaign2"));
Frames(2.0f, "2 s later");
Console.WriteLine("   game time scale " + Time.timeScale + ", ads shown " + UnityEngine.Advertisements.Advertisement.Shown.Count);
Console.WriteLine();
Console.WriteLine("script errors: " + EngineStandIn.Errors.Count);
foreach (Exception error in EngineStandIn.Errors) Console.WriteLine("   " + error);

GameObject Child(GameObject parent, string name)
{
    var child = new GameObject(name);
    child.transform.SetParent(parent.transform);
    return child;
}

void Frames(float seconds, string what)
{
    // The seconds are rounded to a whole count of 0.05 s frames. For example, 2.1 / 0.05 gives 42
    // frames, and rounding keeps a float result just under 42 from losing a frame.
    for (int i = 0; i < (int)Math.Round(seconds / 0.05f); i++) EngineStandIn.RunFrame(0.05f);
    Console.WriteLine("-- " + what);
    Console.WriteLine("   HUD: time " + ui.timeText.text + ", enemies " + ui.enemiesText.text + ", health " + ui.healthImg.fillAmount
        + ", cash " + ui.totalScoreText.text + ", bonuses " + ui.missionBonusText.text + "/" + ui.timeBonusText.text
        + ", objective \"" + ui.objectiveText.text + "\"");
    Console.WriteLine("   active: " + Wiring.ActiveObjects(ui));
}

GameObject[] GridButtons(string name)
{
    // Five buttons, each with a Text child, are parented under the scene so that destroying the
    // scene removes them too.
    return Enumerable.Range(0, 5).Select(i =>
    {
        var button = new GameObject(name + i);
        button.transform.SetParent(scene.transform);
        var label = new GameObject("Text");
        label.transform.SetParent(button.transform);
        label.AddComponent<Text>();
        return button;
    }).ToArray();
}

void Press(string what, Action click)
{
    click();
    // One frame runs after each click so that Update, invokes and coroutines react before the
    // screen is printed.
    EngineStandIn.RunFrame(0.02f);
    Show(what);
}

void Show(string what)
{
    Console.WriteLine("-- " + what);
    Console.WriteLine("   active: " + Wiring.ActiveObjects(menu));
    // For each slot, an active button shows its own label, and an inactive one shows the lock at
    // the same index. This relies on both grids having five entries.
    Console.WriteLine("   grid:   " + string.Join(" ", menu.EndlessButtons.Select((b, i) => b.activeSelf
        ? "[" + b.GetComponentInChildren<Text>().text + "]"
        : "[" + menu.EndlessBtnLock[i].GetComponentInChildren<Text>().text + " locked]")));
}
