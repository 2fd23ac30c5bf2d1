/*
 * Unlocks a set of cards when the input field matches a fixed code, and hides the field once they
 * are unlocked. It also toggles the code panel and its confirmation, and opens a web page.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class InputHandler : MonoBehaviour
{
    public GameObject EnterCode;
    public TMP_InputField inputField;
    public GameObject CorrectCode;
    public TMP_Text CodeEnteredTxt;
    private void Start()
    {
        // The listener checks the whole text on every change, so the match fires as soon as the
        // last character is typed.
        inputField.onValueChanged.AddListener(HandleInputValueChanged);  
        // c22 is the first key the code sets, so it marks the code as already entered.
        if (PlayerPrefs.GetInt("c22") == 1) {
            CodeEnteredTxt.gameObject.SetActive(true);
            inputField.gameObject.SetActive(false);
        }
    }

    private void HandleInputValueChanged(string text)
    {
        if (text.Equals("Galsuc1")) {
            // Sets keys c22 to c25 and c30 to c33, eight cards in all, to owned.
            for(int i=22; i<26; i++) {
                PlayerPrefs.SetInt("c"+i.ToString(), 1);
            }
            for(int i=30; i<34; i++) {
                PlayerPrefs.SetInt("c"+i.ToString(), 1);
            }
            CorrectCode.SetActive(true);
            CodeEnteredTxt.gameObject.SetActive(true);
            inputField.gameObject.SetActive(false);
        }
    }
    public void Patreon() {
        System.Diagnostics.Process.Start("https://creator.example/support");
    }
    public void ToggleCode() {
        EnterCode.SetActive(!EnterCode.activeSelf);
    }
    public void CloseCorrectCode() {
        CorrectCode.SetActive(false);
    }
}
