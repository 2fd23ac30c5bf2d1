/*
 * Runs the main menu. Awake shows the saved gold, handles first launch and the guide, and applies
 * the sound setting. It sends the player to the collection while CardsUsed is outside 7 to 10.
 * Reset restores the starting collection and reloads the menu; other methods handle sound, gold
 * and panels.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public GameObject Guide;
    public GameObject ResetMenu;
    void Awake()
    {
        GameObject.Find("Gold").GetComponent<TextMeshProUGUI>().text =  PlayerPrefs.GetInt("gold").ToString()+"G";
        // The "AddCardsExecuted" key drives a three-step first run: missing, then 0 once Reset has
        // run, then 1 after the guide has shown once.
        if (!PlayerPrefs.HasKey("AddCardsExecuted"))
        {
            // Reset() ends by calling LoadScene, but the load only happens after this frame, so
            // the lines below still run and are saved before the menu reloads. By then the
            // first-run key exists at 0, so this block does not repeat and the reloaded menu
            // shows the guide.
            Reset();
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("AddCardsExecuted", 0);
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetInt("AddCardsExecuted") == 0)
        {
            PlayerPrefs.SetInt("AddCardsExecuted", 1);
            PlayerPrefs.Save();
            Guide.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            GameObject.Find("AudioManager").GetComponent<AudioSource>().Stop();
        }
        // Same bounds as SceneChanger.ChangeScene: fewer than 7 or more than 10 used cards forces
        // a trip to the collection.
        if (PlayerPrefs.GetInt("CardsUsed") < 7 || PlayerPrefs.GetInt("CardsUsed") > 10) {
            SceneManager.LoadScene("CollectionScene");
        }
    }
    public void Reset()
    {
        PlayerPrefs.SetInt("CardsUsed", 0);
        PlayerPrefs.SetInt("gold", 0);
        // Cards 7 to 39 become unowned and unused.
        for (int i = 7; i < 40; i++)
        {
            PlayerPrefs.SetInt("c" + i.ToString(), 0);
            PlayerPrefs.SetInt("c" + i.ToString()+"u", 0);
        }
        // Cards 0 to 6 become owned and used, so CardsUsed is 7 and the menu's bounds check passes
        // after a reset.
        for (int i = 0; i < 7; i++)
        {
            PlayerPrefs.SetInt("c" + i.ToString(), 1);
            PlayerPrefs.SetInt("c" + i.ToString()+"u", 1);
            PlayerPrefs.SetInt("CardsUsed", 7);
        }
        PlayerPrefs.Save();
        SceneManager.LoadScene("MenuScene");
    }
    public void Quit()
    {
        Application.Quit();
    }
    public void Sound()
    {
        // Flips the stored flag and starts or stops the audio to match, then saves.
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            PlayerPrefs.SetInt("Sound", 0);
            GameObject.Find("AudioManager").GetComponent<AudioSource>().Stop();
        }
        else if(PlayerPrefs.GetInt("Sound") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            GameObject.Find("AudioManager").GetComponent<AudioSource>().Play();
        }
        PlayerPrefs.Save();
    }

    public void PlusGold()
    {
        // Adds one gold, updates the label and saves.
        PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold")+1);
        GameObject.Find("Gold").GetComponent<TextMeshProUGUI>().text =  PlayerPrefs.GetInt("gold").ToString()+"G";
        PlayerPrefs.Save();
    }
    public void ToggleGuide() {
        Guide.SetActive(!Guide.activeSelf);
    }
    public void ToggleReset() {
        ResetMenu.SetActive(!ResetMenu.activeSelf);
    }
}
