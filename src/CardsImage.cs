/*
 * Shows the saved card collection: on start, each owned card among indices 0 to 39 is shown in
 * full color with its text label hidden, and used cards get a green tint. SizeUp toggles one card
 * between an enlarged centered view and its original slot, keeping that card's name and position
 * in shared fields. While a card is enlarged, UseCard flips its used flag and keeps the CardsUsed
 * count in step. CloseError hides the error panel that SceneChanger shows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using TMPro;

public class CardsImage : MonoBehaviour
{
    /// <summary>
    /// Name of the card currently enlarged, or empty when none is; UseCard builds its PlayerPrefs
    /// keys from it.
    /// </summary>
    private string card = "";
    /// <summary>
    /// 0 while every card sits in its slot, 1 while one card is enlarged.
    /// </summary>
    private int size;
    /// <summary>
    /// Anchored position the enlarged card had before SizeUp centered it, used to put it back.
    /// </summary>
    private float posX, posY;
    public void Start()
    {
        size = 0;
        // A card is owned when its "c" key is 1; a missing key reads as 0 and is skipped.
        for (int i = 0; i < 40; i++)
        {
            if (PlayerPrefs.GetInt("c" + i.ToString()) == 1)
            {
                SetCardProperties("c" + i.ToString(), "ct" + i.ToString());
            }
        }
    }
    private void SetCardProperties(string cardName, string cardTextName)
    {
        // Cards with no matching object in the scene are left alone.
        if (GameObject.Find(cardName) != null)
        {
            GameObject cardObject = GameObject.Find(cardName);
            GameObject cardText = GameObject.Find(cardTextName);

            cardObject.GetComponent<UnityEngine.UI.Image>().color = new Color32(255, 255, 255, 255);
            cardText.GetComponent<TextMeshProUGUI>().enabled = false;
            // A used card has red and blue lowered to 210, tinting the white set above green.
            if (PlayerPrefs.GetInt(cardName + "u", 0) == 1) cardObject.GetComponent<UnityEngine.UI.Image>().color = new Color32(210, 255, 210, 255);
        }
    }
    public void SizeUp(string name)
    {
        RectTransform CardRect = GameObject.Find(name).GetComponent<RectTransform>();
        if (size == 0)
        {
            posX = CardRect.anchoredPosition.x;
            posY = CardRect.anchoredPosition.y;

            CardRect.sizeDelta = new Vector2(200, 340);
            CardRect.anchoredPosition = new Vector2(0,0);
            size = 1;
            card = name;
            // The use button only appears for an owned card.
            if (PlayerPrefs.GetInt(name) == 1) {
                GameObject.Find("UseCard").GetComponent<UnityEngine.UI.Image>().enabled = true;
                GameObject.Find("UseCardTxt").GetComponent<TextMeshProUGUI>().enabled = true;
            }
        }
        else if (size == 1 && card == name)
        {
            // Only the enlarged card shrinks back; clicking another card while one is enlarged
            // matches neither branch and does nothing.
            CardRect.sizeDelta = new Vector2(100, 170);
            CardRect.anchoredPosition = new Vector2(posX, posY);
            size = 0;
            card = "";
            GameObject.Find("UseCard").GetComponent<UnityEngine.UI.Image>().enabled = false;
            GameObject.Find("UseCardTxt").GetComponent<TextMeshProUGUI>().enabled = false;
        }
    }
    public void UseCard()
    {
        // A missing "u" key reads as 0, so the first call marks the card used and raises CardsUsed
        // by one, and the next call undoes both.
        if ( PlayerPrefs.GetInt(card+"u", 0)==0) {
            PlayerPrefs.SetInt(card+"u", 1);
            PlayerPrefs.SetInt("CardsUsed", PlayerPrefs.GetInt("CardsUsed", 0)+1);
            GameObject.Find(card).GetComponent<UnityEngine.UI.Image>().color = new Color32(210, 255, 210, 255);
        }else if (PlayerPrefs.GetInt(card+"u", 0)==1) {
            PlayerPrefs.SetInt(card+"u", 0);
            GameObject.Find(card).GetComponent<UnityEngine.UI.Image>().color = new Color32(255, 255, 255, 255);
            PlayerPrefs.SetInt("CardsUsed", PlayerPrefs.GetInt("CardsUsed", 0)-1);
        }
        PlayerPrefs.Save();
    }
    public void CloseError()
    {
        GameObject.Find("CardsUsedError").GetComponent<UnityEngine.UI.Image>().enabled = false;
        GameObject.Find("CardsUsedErrorTxt").GetComponent<TextMeshProUGUI>().enabled = false;
    }
}
