/*
 * Sells random cards in three pack tiers for gold. Buy takes the price, rolls a card id for the
 * tier and passes it to AddCard, which grants the card or refunds half the price for a duplicate,
 * saves, updates the gold label and shows the card's sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Shop : MonoBehaviour
{
     /// <summary>
     /// Indexed by card id, so it needs at least 40 entries to cover id 39.
     /// </summary>
     public Sprite[] cardSprites;
    public void Awake()
    {
        GameObject.Find("Gold").GetComponent<TextMeshProUGUI>().text =  PlayerPrefs.GetInt("gold").ToString()+"G";
    }
    public void Buy(int num)
    {
        int chance;
        int cardId = 0;
        System.Random rnd = new System.Random();
        // A call with too little gold or a tier other than 1 to 3 changes nothing.
        if (num==1 && PlayerPrefs.GetInt("gold")>=100) 
        {
            PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold")-100);
            // Next excludes its upper bound: chance is 1 to 4, so one pack in four draws id 8 to
            // 14 and the rest draw 0 to 7.
            chance = rnd.Next(1, 5);
            if(chance == 4) cardId = rnd.Next(8, 15);
            else cardId = rnd.Next(0, 8);
            AddCard(cardId, num);
        }
        if (num==2 && PlayerPrefs.GetInt("gold")>=300) 
        {
            PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold")-300);
            // Chance 1 to 5: a 5 draws id 27 to 29, a 4 always gives 26, and 1 to 3 draw 8 to 21.
            chance = rnd.Next(1, 6);
            if(chance == 5) cardId = rnd.Next(27, 30);
            else if(chance == 4) cardId = rnd.Next(26, 27); 
            else cardId = rnd.Next(8, 22);
            AddCard(cardId, num);
        }
        if (num==3 && PlayerPrefs.GetInt("gold")>=500) 
        {
            PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold")-500);
            // Even odds between ids 34 to 39 and ids 26 to 29.
            chance = rnd.Next(0, 2);
            if(chance == 1) cardId = rnd.Next(34, 40);
            else cardId = rnd.Next(26, 30);
            AddCard(cardId, num);
        }

    }
    public void AddCard(int i, int num)
    {
        // A duplicate refunds half the pack price: 50, 150 or 250 gold.
        if (PlayerPrefs.GetInt("c"+i.ToString())==0) PlayerPrefs.SetInt("c"+i.ToString(), 1);
        else
        {
            if (num==1 ) PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold")+50);
            else if (num==2) PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold")+150);
            else if (num==3) PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold")+250);
        }
        PlayerPrefs.Save();
        GameObject.Find("Gold").GetComponent<TextMeshProUGUI>().text =  PlayerPrefs.GetInt("gold").ToString()+"G";
        GameObject newCard = GameObject.Find("NewCard");
        newCard.GetComponent<UnityEngine.UI.Image>().enabled = true;
        newCard.GetComponent<UnityEngine.UI.Image>().sprite = cardSprites[i];
    }
    public void HideCard()
    {
        GameObject.Find("NewCard").GetComponent<UnityEngine.UI.Image>().enabled = false;
    }
}
