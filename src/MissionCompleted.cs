/*
 * Runs when the mission-complete panel is enabled, paying the reward for the level just finished
 * and unlocking the next one, then showing an ad. All progress lives in PlayerPrefs. A "Campaign3"
 * flag chooses between a per-level formula and a fixed bonus table for the other campaign, and
 * career mode (CareerMode == 2) adds a second table paid into TotalCoins. The bonuses are kept in
 * static fields so other scripts can read them. The ad coroutine is started last and pauses the
 * game before showing the ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MissionCompleted : MonoBehaviour
{
    /// <summary>
    /// Static, so it can be read without a reference to this component; every OnEnable overwrites
    /// it, including with 0 when no table entry matches.
    /// </summary>
    public static int missionCompleteBonus;
    public static int timeBonus;

    public GameObject NextButton;
    public GameObject stopbg;

    private void OnEnable()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        // The panel's background object is hidden each time the panel opens.
        stopbg.SetActive(false);
        missionCompleteBonus = 0;
        // The cast binds before the division, so the time is truncated first: a timeCount of 47.8
        // becomes 47, and 47 / 10 gives 4.
        timeBonus = (int)UIControllerGamePlay.timeCount / 10;
        // GetInt returns 0 for a missing key, so a fresh profile takes the else branch, with level
        // 0 selected.
        if (PlayerPrefs.GetInt("Campaign3") == 1)
        {
            // The displayed bonus is the level index plus 10, but Cash grows by the level index
            // plus timeBonus: level 5 with timeBonus 4 shows 15 and adds 9.
            missionCompleteBonus = PlayerPrefs.GetInt("SelectedLevelCompaign3") + 10;
			// Only clearing the furthest unlocked level moves the unlock forward, so replaying an
			// earlier level adds nothing here.
			if (PlayerPrefs.GetInt("InfinitySelectLevel") == PlayerPrefs.GetInt("SelectedLevelCompaign3")) {
				PlayerPrefs.SetInt("InfinitySelectLevel", PlayerPrefs.GetInt("InfinitySelectLevel") + 1);
			}
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + PlayerPrefs.GetInt("SelectedLevelCompaign3") + timeBonus);
        }
        else
        {
            // Levels 0 to 5 pay 300 to 800 plus timeBonus, levels 6 to 10 pay 900 to 1300 without
            // it, and levels 11 to 15 pay a flat 150. Any other index leaves the bonus at 0 and
            // Cash unchanged.
            if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 0)
            {
                missionCompleteBonus = 300;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus + timeBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 1)
            {
                missionCompleteBonus = 400;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus + timeBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 2)
            {
                missionCompleteBonus = 500;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus + timeBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 3)
            {
                missionCompleteBonus = 600;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus + timeBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 4)
            {
                missionCompleteBonus = 700;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus + timeBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 5)
            {
                missionCompleteBonus = 800;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus + timeBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 6)
            {
                missionCompleteBonus = 900;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 7)
            {
                missionCompleteBonus = 1000;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 8)
            {
                missionCompleteBonus = 1100;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 9)
            {
                missionCompleteBonus = 1200;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 10)
            {
                missionCompleteBonus = 1300;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 11)
            {
                missionCompleteBonus = 150;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 12)
            {
                missionCompleteBonus = 150;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 13)
            {
                missionCompleteBonus = 150;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 14)
            {
                missionCompleteBonus = 150;
                PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + missionCompleteBonus);
                // Only level 14 hides the Next button here.
                NextButton.SetActive(false);
            }
		 else if (PlayerPrefs.GetInt ("SelectedLevelCompaign2") == 15) {
				missionCompleteBonus = 150;
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + missionCompleteBonus);
			}

            // SelectLevel goes up by one per completion and stops growing at 16.
            if (PlayerPrefs.GetInt("SelectLevel") < 16)
            {
                PlayerPrefs.SetInt("SelectLevel", PlayerPrefs.GetInt("SelectLevel") + 1);
                Debug.Log(PlayerPrefs.GetInt("SelectLevel"));
            }
            // As with Campaign3, Compaign2 is raised only when the completed level equals it,
            // which unlocks exactly one new level.
            if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == PlayerPrefs.GetInt("Compaign2"))
            {
                PlayerPrefs.SetInt("Compaign2", PlayerPrefs.GetInt("Compaign2") + 1);
            }
        }

        //CareerMode
        if (PlayerPrefs.GetInt("CareerMode") == 2)
        {
            // The campaign block above has already run, so a career completion also credits Cash
            // before TotalCoins is credited here.
            Debug.Log("level : " + PlayerPrefs.GetInt("level") + "LevelAi :  " + PlayerPrefs.GetInt("LevelAi"));
            // The career level goes up only when the level just played equals the stored level, so
            // replays do not advance it.
            if (PlayerPrefs.GetInt("level") == PlayerPrefs.GetInt("LevelAi"))
            {
                PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
                Debug.Log("level : " + PlayerPrefs.GetInt("level") + "LevelAi :  " + PlayerPrefs.GetInt("LevelAi"));
            }

            missionCompleteBonus = 0;
            // This recomputes the same value as at the top, from the same timeCount.
            timeBonus = (int)UIControllerGamePlay.timeCount / 10;
            // LevelAi 0 and 1 pay 20, 2 to 5 pay 30 to 60 plus timeBonus, 6 to 9 pay 70 to 100,
            // and 10 to 15 pay 150. Other values add nothing.
            if (PlayerPrefs.GetInt("LevelAi") == 0)
            {
                missionCompleteBonus = 20;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + timeBonus);
            }
            else if (PlayerPrefs.GetInt("LevelAi") == 1)
            {
                missionCompleteBonus = 20;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + timeBonus);
            }
            else if (PlayerPrefs.GetInt("LevelAi") == 2)
            {
                missionCompleteBonus = 30;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + timeBonus);
            }
            else if (PlayerPrefs.GetInt("LevelAi") == 3)
            {
                missionCompleteBonus = 40;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + timeBonus);
            }
            else if (PlayerPrefs.GetInt("LevelAi") == 4)
            {
                missionCompleteBonus = 50;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + timeBonus);
            }
            else if (PlayerPrefs.GetInt("LevelAi") == 5)
            {
                missionCompleteBonus = 60;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + timeBonus);
            }
            else if (PlayerPrefs.GetInt("LevelAi") == 6)
            {
                missionCompleteBonus = 70;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("LevelAi") == 7)
            {
                missionCompleteBonus = 80;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("LevelAi") == 8)
            {
                missionCompleteBonus = 90;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("LevelAi") == 9)
            {
                missionCompleteBonus = 100;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
            }
		    else if (PlayerPrefs.GetInt ("LevelAi") == 10) {
				missionCompleteBonus = 150;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
			}
            else if (PlayerPrefs.GetInt("LevelAi") == 11)
            {
                missionCompleteBonus = 150;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("LevelAi") == 12)
            {
                missionCompleteBonus = 150;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("LevelAi") == 13)
            {
                missionCompleteBonus = 150;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
            }
            else if (PlayerPrefs.GetInt("LevelAi") == 14)
            {
                missionCompleteBonus = 150;
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
            }
			else if (PlayerPrefs.GetInt ("LevelAi") == 15) {
				missionCompleteBonus = 150;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
			}
        }
        StartCoroutine(ShowAdWhenReady());
    }

    /// <summary>
    /// Freezes gameplay, waits until the ad service reports ready by polling once per frame, then
    /// shows the ad.
    /// </summary>
    private IEnumerator ShowAdWhenReady()
    {
        // WaitForSeconds counts scaled time, so this wait has to finish before timeScale is set to
        // 0 on the next line, or it would never end.
        yield return new WaitForSeconds(2f);
            Time.timeScale = 0f;
            // A plain yield return null still resumes while timeScale is 0, so this loop keeps
            // polling during the pause.
            while (!Advertisement.IsReady())
                yield return null;

            Advertisement.Show();
    }
}
