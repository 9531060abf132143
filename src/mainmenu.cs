/*
 * Runs the main menu: it switches UI panels in response to numbered button events, opens store and
 * policy pages, and pages through a grid of endless-mode level buttons. Start initializes ads,
 * makes sure the saved endless progress is at least 1, draws the first page of level buttons and
 * shows the saved cash. NextBtnEndlessCampaign and PreviousBtnEndlessCampaign share counter and
 * the isNextPressed/isPrePressed flags to track which level numbers the page shows. Each button
 * whose number is within the saved InfinitySelectLevel is unlocked. Update keeps game time at
 * normal speed and can reopen the store panel based on a saved flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class mainmenu : MonoBehaviour
{

    public GameObject LevelSelectionPanel, SubLevel_1_Panel, SubLevel_2_Panel, SubLevel_3_Panel, MainMenuPanel, StorePanel, BackButtonCampaign1, BackButtonCampaign2, BackButtonStore, UpgradePanel, More, Rate;

    public Text TextChanger;
    public GameObject LevelLocked, CampaignPanel, Campaign2LockedPanel, CampaignLockedPanel, ExitPaneel, YesButoon, NoButton,ToBar;
    public bool StoreUpgradeBackButtonCheck;
    public GameObject TeamSelection, EndlessCampaignPanel;
     public int StoreText1 = 1, StoreText2 = 2, StoreText3 = 3, StoreText4 = 4, StoreText5 = 5, StoreText6 = 6, StoreText7 = 7, StoreText8 = 8, StoreText9 = 9;

    public Text level1, level2, level3, level4, level5, level6, level7, level8, level9;

    void Start()
    {
        // The second argument is test mode, which is turned off here.
        Advertisement.Initialize("YOUR_GAME_ID", false);

        // GetInt returns 0 for a missing key, so a first run stores 1 and leaves level 1 unlocked.
        if (PlayerPrefs.GetInt("InfinitySelectLevel") == 0)
        {
            PlayerPrefs.SetInt("InfinitySelectLevel", 1);
        }

        // Draws page one: with counter at 0 and, for example, five buttons, levels 1 to 5 appear
        // and counter ends at 5.
        NextBtnEndlessCampaign();
       
        TextChanger.text = PlayerPrefs.GetInt("Cash").ToString();

    }

    void OnEnable()
    {

    }

    public GameObject[] EndlessButtons;
    public GameObject[] EndlessBtnLock;
    /// <summary>
    /// Number of the last level drawn by Next, or one below the first level drawn after Previous.
    /// </summary>
    public int counter;
    /// <summary>
    /// Record which paging button was pressed last, so the other button can shift counter by one
    /// page before drawing.
    /// </summary>
    public bool isNextPressed, isPrePressed;
    public int checkingCounter,unlockCounter ;
    /// <summary>
    /// Pages drawn by Next in this menu; starts again at 0 on each menu load.
    /// </summary>
    public int ischeck ;
    public int CountFirstBtnOfInfintyLevel;

    public void NextBtnEndlessCampaign()
    {
        CountFirstBtnOfInfintyLevel++;
        ischeck++;
        // After a Previous, counter sits one below the first shown level, so one page is added to
        // reach the last shown level before counting on. With five buttons, Previous leaves 1 to 5
        // shown and counter at 0; this step makes it 5, and the loop draws 6 to 10.
        if (isPrePressed)
        {
            counter = counter + EndlessButtons.Length;
            isPrePressed = false;
        }

        for (int i = 0; i < EndlessButtons.Length; i++)
        {
            counter++;

           
            // Levels up to the saved InfinitySelectLevel get the playable button, and the rest
            // show the locked twin with the same number. With progress 7, the page 6 to 10 unlocks
            // 6 and 7 and locks 8 to 10.
            if (counter <= PlayerPrefs.GetInt("InfinitySelectLevel") )
            {
                EndlessButtons[i].GetComponentInChildren<Text>().text = (counter).ToString();
                EndlessButtons[i].SetActive(true);
                EndlessBtnLock[i].SetActive(false);
            }
            else
            {

                EndlessBtnLock[i].GetComponentInChildren<Text>().text = (counter).ToString();
                EndlessBtnLock[i].SetActive(true);
                EndlessButtons[i].SetActive(false);

            }
        }

        isNextPressed = true;
    }

    public void PreviousBtnEndlessCampaign()
    {
        // Does nothing until Next has run at least twice (the call from Start counts once), so
        // page one cannot step backwards.
        if (ischeck > 1)
        {
            CountFirstBtnOfInfintyLevel--;
            // This step is skipped when counter is under one page, as it is after stepping back to
            // page one.
            if (counter >= EndlessButtons.Length)
            {
                // Right after a Next, counter holds the last shown level, so one page is removed
                // to reach the last level of the page before; with five buttons, 10 becomes 5.
                if (isNextPressed)
                {
                    counter = counter - EndlessButtons.Length;
                    isNextPressed = false;
                }

                // Fills from the last button back, so the numbers count down and each level lands
                // in the same slot it had going forward; counter ends one below the first shown
                // level.
                for (int i = EndlessButtons.Length - 1; i >= 0; i--)
                {
                    if (counter <= PlayerPrefs.GetInt("InfinitySelectLevel"))
                    {
                        EndlessButtons[i].GetComponentInChildren<Text>().text = (counter).ToString();
                        EndlessButtons[i].SetActive(true);
                        EndlessBtnLock[i].SetActive(false);
                    }
                    else
                    {

                        EndlessBtnLock[i].GetComponentInChildren<Text>().text = (counter).ToString();
                        EndlessBtnLock[i].SetActive(true);
                        EndlessButtons[i].SetActive(false);

                    }

                    counter--;
                }

                isPrePressed = true;
            }

        }
    }

    public void RateUS()
    {
        Application.OpenURL("https://store.example/apps/details?id=com.example.shooter");

    }
    public void MoreGames()
    {
        Application.OpenURL("https://store.example/apps/developer?id=Sample+Makers");
    }
    public void LockedLevel()
    {

    }
    void Update()
    {
        // Sets game time to normal speed on every frame the menu runs, overriding any other
        // timeScale value.
        Time.timeScale = 1;

        // While the StorePanel preference is 1, the store is reopened every frame until menu
        // button 6 sets StoreUpgradeBackButtonCheck; button 4 clears it again.
        if (StoreUpgradeBackButtonCheck == false)
        {
            if (PlayerPrefs.GetInt("StorePanel") == 1)
            {
                StorePanel.SetActive(true);
            }
        }
    }
    public void BackInEndlessCampaign()
    {
        CampaignPanel.SetActive(true);
        EndlessCampaignPanel.SetActive(false);
    }

    /// <summary>
    /// Each button passes its own id, and ids with no case do nothing.
    /// </summary>
    public void MenuChecker(int check)
    {
        Debug.Log("ButtonClicked MainMenuScripts " + check);
        switch (check)
        {
            case 1:
                MainMenuPanel.SetActive(false);
                StorePanel.SetActive(true);
                break;
            case 2:
                Application.OpenURL("https://store.example/apps/details?id=com.example.othergame");
                break;
            case 3:
                Application.OpenURL("https://store.example/apps/dev?id=0000000000000000000");
                break;
            case 4:
                StoreUpgradeBackButtonCheck = false;
                MainMenuPanel.SetActive(false);
                BackButtonStore.SetActive(true);
                break;
            case 5:
                StorePanel.SetActive(true);
                CampaignPanel.SetActive(false);
                EndlessCampaignPanel.SetActive(false);
                break;
            case 6:
                StoreUpgradeBackButtonCheck = true;
                MainMenuPanel.SetActive(true);
                StorePanel.SetActive(false);
                UpgradePanel.SetActive(false);
                LevelSelectionPanel.SetActive(false);
                EndlessCampaignPanel.SetActive(false);
                break;
            case 7:

                BackButtonCampaign1.SetActive(true);
                LevelSelectionPanel.SetActive(true);
                SubLevel_2_Panel.SetActive(true);
                CampaignPanel.SetActive(false);
                // Buttons 7 and 17 both store Campaign3 as 2 and differ only in TeamAllowed (0
                // here, 1 there); button 14 stores Campaign3 as 1.
                PlayerPrefs.SetInt("TeamAllowed", 0);

                PlayerPrefs.SetInt("Campaign3", 2);
                break;//Campaign 3 user start from inner buttons
            case 8:
                CampaignPanel.SetActive(true);
                SubLevel_1_Panel.SetActive(false);
                SubLevel_2_Panel.SetActive(false);
                SubLevel_3_Panel.SetActive(false);
                LevelSelectionPanel.SetActive(false);
                BackButtonCampaign1.SetActive(false);
                break;

            case 9://campaign 3 started from campaign panel inner buttons
                 LevelSelectionPanel.SetActive(true);
                SubLevel_2_Panel.SetActive(true);
                CampaignPanel.SetActive(false);
                break;

            case 10:
                Campaign2LockedPanel.SetActive(false);
                CampaignPanel.SetActive(true);
                break;

            case 11:
                ExitPaneel.SetActive(true);
                MainMenuPanel.SetActive(false);
                ToBar.SetActive(false);
                break;
            case 12:
                Application.Quit();
                break;
            case 13:
                MainMenuPanel.SetActive(true);
                ToBar.SetActive(true);
                ExitPaneel.SetActive(false);
                break;
            case 14://campaign3 loaded
                {                  
                    CampaignPanel.SetActive(false);
                    EndlessCampaignPanel.SetActive(true);
                    PlayerPrefs.SetInt("Campaign3", 1);

                }
                break;
            case 15:// back button from store to campaign
                CampaignPanel.SetActive(true);
                StorePanel.SetActive(false);
                break;
            case 16:// back button from campaign2 to campaign panel
                CampaignPanel.SetActive(true);
                TeamSelection.SetActive(false);
                break;
            case 17:
                BackButtonCampaign2.SetActive(true);
                TeamSelection.SetActive(true);
                CampaignPanel.SetActive(false);
                PlayerPrefs.SetInt("TeamAllowed", 1);
                PlayerPrefs.SetInt("Campaign3", 2);
                break;
            case 18:
                TeamSelection.SetActive(false);
                LevelSelectionPanel.SetActive(true);
                SubLevel_2_Panel.SetActive(true);
                break;

            case 19:
                BackButtonCampaign1.SetActive(false);
                TeamSelection.SetActive(true);
                SubLevel_1_Panel.SetActive(false);
                SubLevel_2_Panel.SetActive(false);
                SubLevel_3_Panel.SetActive(false);
                LevelSelectionPanel.SetActive(false);
                break;

            case 20:
                Application.OpenURL("http://www.sample.example/privacy-policy.html");
                break;

        }
    }


    /// <summary>
    /// Polls once per frame until an ad is ready, then shows it.
    /// </summary>
    IEnumerator ShowAdWhenReady()
    {

        Debug.Log("UNITY AD");

        while (!Advertisement.IsReady())
        {
            yield return null;
        }

        Advertisement.Show();
    }
}
