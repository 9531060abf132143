/*
 * Writes 3 to the StoryModeEnded key in PlayerPrefs each time the object is enabled. It then types
 * message[0] into objectiveText one letter at a time while a sound plays, and stops the sound on
 * the last letter.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class OnEnableStoryModeEnded : MonoBehaviour
{
    public GameObject UiScript;
    public AudioSource Audio_;
    public string[] message;
    private string currentWord = string.Empty;
    public Text objectiveText;
    public float letterPause = 0.1f;

    void Start()
    {
    }

    void OnEnable()
    {
        PlayerPrefs.SetInt("StoryModeEnded", 3);
        StartCoroutine(TypeText());
    }

    private IEnumerator TypeText()
    {
        // Each enable types the message afresh, so the length check matches its last letter.
        currentWord = string.Empty;
        Audio_.Play();
        foreach (char letter in message[0].ToCharArray())
        {
            currentWord = currentWord + letter;
            // Comparing lengths picks out the final letter; an empty message[0] skips the loop, so
            // the sound is never stopped.
            if (currentWord.Length == message[0].Length)
            {
                Debug.Log("Objectivbeb paneol of ");
                Audio_.Stop();
            }
            else
            {
                // WaitForSeconds uses scaled time, so a time scale of 1 keeps the pauses
                // advancing.
                Time.timeScale = 1f;
            }
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
    }
    void Update()
    {
        // The coroutine only builds the string, and this copies it to the label every frame.
        objectiveText.text = currentWord;
    }
}
