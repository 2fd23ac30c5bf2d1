/*
 * Applies the result of a finished match: reads the saved health values, shows win or lose text
 * and adds the gold reward, then offers a return to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class EndGame : MonoBehaviour
{
    private int difficulty = 1;

    public void Start()
    {
        // GetInt gives 0 for a missing key, so an unset difficulty replaces the initial 1.
        difficulty = PlayerPrefs.GetInt("Difficulty");
        if (PlayerPrefs.GetInt("Hp") < 1)
        {
            GameObject.Find("GameEndTxt").GetComponent<TextMeshProUGUI>().text = "You lose!";
            GameObject.Find("AddGold").GetComponent<TextMeshProUGUI>().text = "+20G";
            PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 20);
        }

        if (PlayerPrefs.GetInt("EnemyHp") < 1)
        {
            GameObject.Find("GameEndTxt").GetComponent<TextMeshProUGUI>().text = "You win!";
            // The win reward scales with difficulty: difficulty 3 shows "+300G" and adds 300 gold.
            GameObject.Find("AddGold").GetComponent<TextMeshProUGUI>().text = "+" + (100*difficulty).ToString() + "G";
            PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + 100*difficulty);
        }
        PlayerPrefs.Save();
    }
    public void GoToMenu()
    {
        SceneManager.LoadScene("MenuScene");
    }
}
