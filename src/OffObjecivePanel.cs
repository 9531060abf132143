/*
 * Shows an objective panel when enabled. If the stored campaign level is 0, a coroutine types
 * message[0] into objectiveText one letter at a time while a sound plays, then hides the panel and
 * shows the UI object one second after the last letter. Any other level switches straight to the
 * UI. Update mirrors the growing string to the label each frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class OffObjecivePanel : MonoBehaviour
{
    public GameObject OncePanel;
    public GameObject UiScript;
    public AudioSource Audio_;
    public string[] message;
    private string currentWord = string.Empty;
    public Text objectiveText;
    public float letterPause = 0.1f;
    private GameObject ohy;

    void Start()
    {
    }

    void OnEnable()
    {
        // PlayerPrefs.GetInt returns 0 when the key is missing, so a save without this key also
        // takes the typing path.
        if (PlayerPrefs.GetInt("SelectedLevelCompaign2") == 0)
        {
            StartCoroutine(TypeText());
        }
        else
        {
            OncePanel.SetActive(false);
            UiScript.SetActive(true);
        }
    }

    private IEnumerator TypeText()
    {
        // Each enable types the message afresh, so the length check matches its last letter.
        currentWord = string.Empty;
        Audio_.Play();
        // The coroutine only starts when the stored level is 0, so this always reads message[0].
        foreach (char letter in message[PlayerPrefs.GetInt("SelectedLevelCompaign2")].ToCharArray())
        {
            currentWord = currentWord + letter;
            // Matching lengths marks the final letter, which schedules the close one second later
            // and stops the sound.
            if (currentWord.Length == message[PlayerPrefs.GetInt("SelectedLevelCompaign2")].Length)
            {
                Debug.Log("Objectivbeb paneol of ");
                Invoke("OffPanel", 1);
                Audio_.Stop();
            }
            else
            {
                // WaitForSeconds counts scaled time, so a time scale of 1 keeps the letter pauses
                // running.
                Time.timeScale = 1f;
            }
            // Each letter waits one frame plus letterPause seconds, about 0.1 s by default.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
    }
    void Update()
    {
        objectiveText.text = currentWord;
    }

    void OffPanel()
    {
        OncePanel.SetActive(false);
        UiScript.SetActive(true);
    }
}
