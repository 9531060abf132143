// The start: does Unity's part for the main-menu scene. It builds the scene from the game's real
// mainmenu class, runs frames on the engine stand-in, presses buttons as a player would and
// prints what the screen shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

EngineStandIn.Reset();
Debug.unityLogger.logEnabled = false;
PlayerPrefs.SetInt("InfinitySelectLevel", 7);
PlayerPrefs.SetInt("Cash", 1250);

// Scene load: objects are built inactive, wired, then activated (Awake, OnEnable).
var scene = new GameObject("MainMenu");
scene.SetActive(false);
var menuObject = new GameObject("MenuController");
menuObject.transform.SetParent(scene.transform);
var menu = menuObject.AddComponent<mainmenu>();
menu.EndlessButtons = GridButtons("EndlessButton");
menu.EndlessBtnLock = GridButtons("EndlessBtnLock");
Wiring.Wire(menu);
menu.MainMenuPanel.SetActive(true);
menu.ToBar.SetActive(true);
scene.SetActive(true);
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

GameObject[] GridButtons(string name)
{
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
    EngineStandIn.RunFrame(0.02f);
    Show(what);
}

void Show(string what)
{
    Console.WriteLine("-- " + what);
    Console.WriteLine("   active: " + Wiring.ActiveObjects(menu));
    Console.WriteLine("   grid:   " + string.Join(" ", menu.EndlessButtons.Select((b, i) => b.activeSelf
        ? "[" + b.GetComponentInChildren<Text>().text + "]"
        : "[" + menu.EndlessBtnLock[i].GetComponentInChildren<Text>().text + " locked]")));
}
