/*
 * Stores the chosen difficulty in PlayerPrefs, then loads the battle scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BattleMenu : MonoBehaviour
{
    public void Difficulty(int dif)
    {
        PlayerPrefs.SetInt("Difficulty", dif);
        SceneManager.LoadScene("BattleScene");
    }
}
