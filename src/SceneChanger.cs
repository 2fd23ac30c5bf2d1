/*
 * Loads scenes for buttons. ChangeScene only loads when CardsUsed is between 7 and 10; otherwise
 * it shows the error panel if the scene has one, which CardsImage.CloseError hides again.
 * ChangeSceneCollection loads without the check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class SceneChanger : MonoBehaviour
{
    public void ChangeScene(string SceneName)
    {
        if(PlayerPrefs.GetInt("CardsUsed") >6 && PlayerPrefs.GetInt("CardsUsed") <11 ) SceneManager.LoadScene(SceneName);
        else
        {
            if (GameObject.Find("CardsUsedError") != null) {
                GameObject.Find("CardsUsedError").GetComponent<UnityEngine.UI.Image>().enabled = true;
                GameObject.Find("CardsUsedErrorTxt").GetComponent<TextMeshProUGUI>().enabled = true;
            }
        }
    }
    public void ChangeSceneCollection(string SceneName)
    {
        SceneManager.LoadScene(SceneName);
    }
}
