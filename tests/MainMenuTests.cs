using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J1–J3: the main menu's panels, endless-level grid, links and quit.</summary>
public class MainMenuTests : SceneTest
{
    mainmenu menu;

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

    static GameObject[] Grid(GameObject scene, string name)
    {
        return Enumerable.Range(0, 5).Select(i =>
        {
            GameObject button = Make(name + i, scene);
            Add<Text>(button);
            return button;
        }).ToArray();
    }

    string Grid()
    {
        return string.Join(" ", menu.EndlessButtons.Select((b, i) => b.activeSelf
            ? b.GetComponentInChildren<Text>().text
            : "L" + menu.EndlessBtnLock[i].GetComponentInChildren<Text>().text));
    }

    [Fact]
    public void MenuCheckerSwitchesPanelsAndWritesTheCampaignKeys()
    {
        LoadMenu(1);
        Assert.Equal("640", menu.TextChanger.text);

        menu.MenuChecker(7);
        Assert.True(menu.LevelSelectionPanel.activeSelf && menu.SubLevel_2_Panel.activeSelf && !menu.CampaignPanel.activeSelf);
        Assert.Equal((0, 2), (PlayerPrefs.GetInt("TeamAllowed"), PlayerPrefs.GetInt("Campaign3")));
        menu.MenuChecker(17);
        Assert.True(menu.TeamSelection.activeSelf);
        Assert.Equal((1, 2), (PlayerPrefs.GetInt("TeamAllowed"), PlayerPrefs.GetInt("Campaign3")));
        menu.MenuChecker(14);
        Assert.True(menu.EndlessCampaignPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Campaign3"));
        menu.BackInEndlessCampaign();
        Assert.True(menu.CampaignPanel.activeSelf && !menu.EndlessCampaignPanel.activeSelf);
        menu.MenuChecker(11);
        Assert.True(menu.ExitPaneel.activeSelf && !menu.MainMenuPanel.activeSelf && !menu.ToBar.activeSelf);
        menu.MenuChecker(13);
        Assert.True(!menu.ExitPaneel.activeSelf && menu.MainMenuPanel.activeSelf && menu.ToBar.activeSelf);
    }

    [Fact]
    public void StoreIsHeldOpenWhilePrefStorePanelIsOneUntilCaseSix()
    {
        LoadMenu(1);
        PlayerPrefs.SetInt("StorePanel", 1);
        Run(0.1f);
        Assert.True(menu.StorePanel.activeSelf);
        menu.StorePanel.SetActive(false);
        Run(0.1f);
        Assert.True(menu.StorePanel.activeSelf);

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
        Assert.False(EngineStandIn.QuitRequested);
        menu.MenuChecker(12);
        Assert.True(EngineStandIn.QuitRequested);
    }
}
