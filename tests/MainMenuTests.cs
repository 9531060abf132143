/*
 * Tests for the main menu script: MenuChecker switching panels and writing campaign prefs, the
 * store being held open by a pref, paging through the endless level grid, and the link and quit
 * cases. Each test seeds PlayerPrefs, builds the menu through LoadMenu with two five-button grids,
 * then calls menu methods and checks panel states, grid text or the recorded URLs and quit flag.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu's panels, endless-level grid, links and quit.</summary>
public class MainMenuTests : SceneTest
{
    /// <summary>
    /// The menu from the latest LoadMenu, which Grid() and the tests read.
    /// </summary>
    mainmenu menu;

    /// <summary>
    /// The unlocked level and cash are stored before Load so the menu reads them when it starts;
    /// cash 640 is expected in TextChanger.
    /// </summary>
    void LoadMenu(int unlocked)
    {
        PlayerPrefs.SetInt("InfinitySelectLevel", unlocked);
        PlayerPrefs.SetInt("Cash", 640);
        GameObject scene = Scene();
        menu = Wired<mainmenu>(scene, m =>
        {
            m.EndlessButtons = Grid(scene, "Play");
            m.EndlessBtnLock = Grid(scene, "Lock");
        });
        Load(scene);
    }

    /// <summary>
    /// Five buttons named name0 to name4, each with a Text whose labels the menu fills in.
    /// </summary>
    static GameObject[] Grid(GameObject scene, string name)
    {
        return Enumerable.Range(0, 5).Select(i =>
        {
            GameObject button = Make(name + i, scene);
            Add<Text>(button);
            return button;
        }).ToArray();
    }

    /// <summary>
    /// Shows each slot as its play label, or as "L" plus the lock label when the play button is
    /// hidden; for example, with 3 unlocked the text is "1 2 3 L4 L5".
    /// </summary>
    string Grid()
    {
        return string.Join(" ", menu.EndlessButtons.Select((b, i) => b.activeSelf
            ? b.GetComponentInChildren<Text>().text
            : "L" + menu.EndlessBtnLock[i].GetComponentInChildren<Text>().text));
    }

    /// <summary>
    /// Each entry is a MenuChecker case followed by panel field names; "+" means the case must show
    /// that panel and "-" that it must hide it.
    /// </summary>
    static readonly string[] Cases =
    {
        "1 -MainMenuPanel +StorePanel",
        "4 -MainMenuPanel +BackButtonStore",
        "5 +StorePanel -CampaignPanel -EndlessCampaignPanel",
        "6 +MainMenuPanel -StorePanel -UpgradePanel -LevelSelectionPanel -EndlessCampaignPanel",
        "7 +BackButtonCampaign1 +LevelSelectionPanel +SubLevel_2_Panel -CampaignPanel",
        "8 +CampaignPanel -SubLevel_1_Panel -SubLevel_2_Panel -SubLevel_3_Panel -LevelSelectionPanel -BackButtonCampaign1",
        "9 +LevelSelectionPanel +SubLevel_2_Panel -CampaignPanel",
        "10 -Campaign2LockedPanel +CampaignPanel",
        "11 +ExitPaneel -MainMenuPanel -ToBar",
        "13 +MainMenuPanel +ToBar -ExitPaneel",
        "14 -CampaignPanel +EndlessCampaignPanel",
        "15 +CampaignPanel -StorePanel",
        "16 +CampaignPanel -TeamSelection",
        "17 +BackButtonCampaign2 +TeamSelection -CampaignPanel",
        "18 -TeamSelection +LevelSelectionPanel +SubLevel_2_Panel",
        "19 -BackButtonCampaign1 +TeamSelection -SubLevel_1_Panel -SubLevel_2_Panel -SubLevel_3_Panel -LevelSelectionPanel",
    };

    [Fact]
    public void MenuCheckerSwitchesPanelsAndWritesTheCampaignKeys()
    {
        LoadMenu(1);
        Assert.Equal("640", menu.TextChanger.text);
        foreach (string[] line in Cases.Select(c => c.Split(' ')))
        {
            // Looks up the public mainmenu field by name through reflection, skipping the sign.
            GameObject Panel(string change) { return (GameObject)typeof(mainmenu).GetField(change.Substring(1)).GetValue(menu); }
            // Each panel is first set to the opposite of the expected state, so the assertion
            // proves the case changed it.
            foreach (string change in line.Skip(1)) Panel(change).SetActive(change[0] == '-');
            menu.MenuChecker(int.Parse(line[0]));
            Assert.All(line.Skip(1), change => Assert.True(Panel(change).activeSelf == (change[0] == '+'), line[0] + " " + change));
        }

        menu.MenuChecker(7);
        // Case 7 writes TeamAllowed 0 and Campaign3 2, case 17 TeamAllowed 1, and case 14
        // Campaign3 1.
        Assert.Equal((0, 2), (PlayerPrefs.GetInt("TeamAllowed"), PlayerPrefs.GetInt("Campaign3")));
        menu.MenuChecker(17);
        Assert.Equal((1, 2), (PlayerPrefs.GetInt("TeamAllowed"), PlayerPrefs.GetInt("Campaign3")));
        menu.MenuChecker(14);
        Assert.Equal(1, PlayerPrefs.GetInt("Campaign3"));
        menu.BackInEndlessCampaign();
        Assert.True(menu.CampaignPanel.activeSelf && !menu.EndlessCampaignPanel.activeSelf);
    }

    [Fact]
    public void StoreIsHeldOpenWhilePrefStorePanelIsOneUntilCaseSix()
    {
        LoadMenu(1);
        // While this pref is 1, the menu reopens the store within 0.1 s after it is closed.
        PlayerPrefs.SetInt("StorePanel", 1);
        Run(0.1f);
        Assert.True(menu.StorePanel.activeSelf);
        menu.StorePanel.SetActive(false);
        Run(0.1f);
        Assert.True(menu.StorePanel.activeSelf);

        // Case 6 stops that until case 4 opens the store again.
        menu.MenuChecker(6);
        Run(0.1f);
        Assert.False(menu.StorePanel.activeSelf);
        Assert.True(menu.MainMenuPanel.activeSelf);
        menu.MenuChecker(4);
        Run(0.1f);
        Assert.True(menu.StorePanel.activeSelf);
    }

    [Fact]
    public void GridPagesThroughLevelsLockingThoseAboveTheUnlockedOne()
    {
        // With 7 unlocked, levels 8 and up show as locked; each page holds five levels and
        // Previous returns to the earlier page.
        LoadMenu(7);
        Assert.Equal("1 2 3 4 5", Grid());
        menu.NextBtnEndlessCampaign();
        Assert.Equal("6 7 L8 L9 L10", Grid());
        menu.NextBtnEndlessCampaign();
        Assert.Equal("L11 L12 L13 L14 L15", Grid());
        menu.PreviousBtnEndlessCampaign();
        Assert.Equal("6 7 L8 L9 L10", Grid());
        menu.PreviousBtnEndlessCampaign();
        Assert.Equal("1 2 3 4 5", Grid());
        menu.NextBtnEndlessCampaign();
        Assert.Equal("6 7 L8 L9 L10", Grid());
    }

    [Fact]
    public void PreviousOnTheFirstPageChangesNothing()
    {
        LoadMenu(3);
        // The first menu's parent is destroyed before loading again, so only the second menu is
        // left in the scene.
        Object.Destroy(menu.transform.parent.gameObject);
        LoadMenu(3);
        Assert.Equal("1 2 3 L4 L5", Grid());
        menu.PreviousBtnEndlessCampaign();
        Assert.Equal("1 2 3 L4 L5", Grid());
        menu.NextBtnEndlessCampaign();
        menu.PreviousBtnEndlessCampaign();
        menu.PreviousBtnEndlessCampaign();
        Assert.Equal("1 2 3 L4 L5", Grid());
    }

    [Fact]
    public void LinksOpenTheirUrlsAndTwelveQuits()
    {
        LoadMenu(1);
        menu.RateUS();
        menu.MoreGames();
        // RateUS, MoreGames and cases 2, 3 and 20 each open one URL, recorded in call order.
        menu.MenuChecker(2);
        menu.MenuChecker(3);
        menu.MenuChecker(20);
        Assert.Equal(new[]
        {
            "https://store.example/apps/details?id=com.example.shooter",
            "https://store.example/apps/developer?id=Sample+Makers",
            "https://store.example/apps/details?id=com.example.othergame",
            "https://store.example/apps/dev?id=0000000000000000000",
            "http://www.sample.example/privacy-policy.html",
        }, EngineStandIn.OpenedUrls);
        // Only case 12 requests quit; none of the link calls does.
        Assert.False(EngineStandIn.QuitRequested);
        menu.MenuChecker(12);
        Assert.True(EngineStandIn.QuitRequested);
    }
}
