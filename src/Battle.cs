/*
 * Runs a card battle between the player and a bot, keeping both sides' Hp, Atk, Shield and Kawaii
 * Points in PlayerPrefs and redrawing their labels through Stats after every change. The player
 * has three hand slots, filled by RandomCards, and three field slots. Clicking a hand card
 * enlarges it through SizeUp, and then GoToField or UseAbility passes its id to Cards.CallCard and
 * starts an animation. Update polls the animators with timers and finishes each step: it places
 * the card, draws a replacement, hides destroyed cards and hands control to EnemyTurn. EnemyTurn
 * picks a card by difficulty and either places it on the bot's field or calls Attack with "e". The
 * fields size, AllowGoTo, Name and HandAnimNum carry the selection state between these calls.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;

/// <summary>
/// Public methods start the steps of a turn and Update finishes them. CardAnim is indexed by hand
/// slot 0–2, EnemyCardAnim by bot slot 0–2 and DestroyAnim by DestroyNum 0–5.
/// </summary>
public class Battle : MonoBehaviour
{
    /// <summary>
    /// Receives every played card id together with a side tag: "p" for the player and "e" for the
    /// bot.
    /// </summary>
    Cards card = new Cards();
    /// <summary>
    /// One generator serves card draws, the turn-order coin flip, the bot's choices and the slot
    /// that Attack("e") destroys.
    /// </summary>
    System.Random rnd = new System.Random();

    /// <summary>
    /// Card ids 1–40 in the three hand slots, or -1 for an empty slot. The id minus one indexes
    /// cardSprites.
    /// </summary>
    private int Hand1 = -1;
    private int Hand2 = -1;
    private int Hand3 = -1;
    /// <summary>
    /// Ids on the player's field slots 1–3. A value of -1 marks a free slot, which SizeUp offers as
    /// a target and GoToField requires.
    /// </summary>
    private int BattleHand1 = -1;
    private int BattleHand2 = -1;
    private int BattleHand3 = -1;
    /// <summary>
    /// Ids the bot has placed in its field slots. EnemyTurn fills the first free one and
    /// Attack("e") clears one at random.
    /// </summary>
    private int EnemyBattleHand1 = -1;
    private int EnemyBattleHand2 = -1;
    private int EnemyBattleHand3 = -1;

    /// <summary>
    /// Indexed by card id minus one, so player draws need at least 40 entries.
    /// </summary>
    public Sprite[] cardSprites;
    public Sprite CardBack;
    private int difficulty;

    private int n;
    /// <summary>
    /// Stays -1 until RandomCards accepts a draw, which ends its loop.
    /// </summary>
    private int Hand;
    /// <summary>
    /// Holds the current content of the field slot GoToField was asked to fill, and is used only to
    /// check that the slot is empty.
    /// </summary>
    private int FieldHand;
    /// <summary>
    /// Hand slot (1–3) whose card is moving. When the move finishes, Update redraws this slot and
    /// calls SizeUp on it.
    /// </summary>
    private int GoToHandNum;
    /// <summary>
    /// Field slot the moving card lands in, or 0 after UseAbility. Update builds the object name
    /// FieldHand plus this number from it.
    /// </summary>
    private int GoToNum;

    /// <summary>
    /// Selection state read by SizeUp and Update. 0 means no card is enlarged and a click may
    /// enlarge one, 1 means a card is enlarged, and 2 means an animation or the opening banner is
    /// running, so clicks are ignored.
    /// </summary>
    private int size;
    /// <summary>
    /// Anchored position of the card before it grew, restored when it shrinks back.
    /// </summary>
    private float posX;
    private float posY;
    /// <summary>
    /// Zero-based hand slot of the selected card, used to index CardAnim. It keeps its last value
    /// after the card shrinks.
    /// </summary>
    private int HandAnimNum;
    private RectTransform rectTransform;
    /// <summary>
    /// Name of the enlarged hand object, such as Hand2, or empty when none is enlarged. GoToField
    /// and UseAbility use it to pick which hand slot to play.
    /// </summary>
    private string Name = "";

    /// <summary>
    /// Phase of the selected card's animation: 0 enlarging, 1 moving to the field or using its
    /// ability, 2 shrinking, and 3 move finished, so the shrink clip is skipped.
    /// </summary>
    private int AllowGoTo;

    /// <summary>
    /// Time.time of the last accepted SizeUp click, which gives a 0.5 second gate.
    /// </summary>
    private float lastSizeUpClickTime;
    /// <summary>
    /// Time.time of the last accepted player attack, which gives a 1 second gate.
    /// </summary>
    private float lastAttackClickTime;

    /// <summary>
    /// Bot field slot (1–3) of the card placed last. It starts at 1 so that Update's
    /// EnemyCardAnim[EnemyFieldNum - 1] is in range before the bot first plays.
    /// </summary>
    private int EnemyFieldNum = 1;

    public Animator Heart;
    public Animator Shield;
    public Animator TurnAnim;
    public Animator[] CardAnim;
    public Animator[] EnemyCardAnim;
    public Animator[] DestroyAnim;
    /// <summary>
    /// Seconds the Heart or Shield hit animation has been running. Update hides both after one
    /// second.
    /// </summary>
    private float animationTimer = 0.0f;
    /// <summary>
    /// Shared by the player's card clips and the bot's placing clip. Each branch resets it to zero
    /// when its step ends.
    /// </summary>
    private float cardAnimTimer = 0.0f;
    private float destroyAnimTimer = 0.0f;

    /// <summary>
    /// Index into DestroyAnim: 0–2 are the player's field slots and 3–5 the bot's. Update reads it
    /// after the clip to know which field to clear.
    /// </summary>
    private int DestroyNum;

    /// <summary>
    /// Id of the card the bot plays this turn. Update also reads it to pick the sprite for the
    /// bot's field.
    /// </summary>
    private int EnemyN;
    /// <summary>
    /// 0 makes the bot attack; 1 or 2 make it place a card if it has a free slot.
    /// </summary>
    private int Move;

    /// <summary>
    /// Draws ids from 1 to 40 until one has the PlayerPrefs flag "c&lt;id-1&gt;u" set to 1 and is
    /// not already in any of the player's hand or field slots. It then stores the id in slot
    /// HandNum and shows its sprite on the object named Hand plus HandNum. During Shuffle a slot's
    /// previous id is still stored while that slot is refilled, so the slot cannot redraw the same
    /// card.
    /// </summary>
    public void RandomCards(int HandNum)
    {
        Hand = -1;
        while (Hand == -1)
        {
            n = rnd.Next(1, 41);
            // For n = 5 the key read is "c4u". The default of 0 rejects ids whose key was never
            // set.
            if (PlayerPrefs.GetInt("c" + (n - 1).ToString() + "u", 0) == 1 && Hand1 != n && Hand2 != n && Hand3 != n && BattleHand1 != n && BattleHand2 != n && BattleHand3 != n)
            {
                Hand = n;
            }
        }
        if (HandNum == 1)
        {
            Hand1 = n;
        }
        else if (HandNum == 2)
        {
            Hand2 = n;
        }
        else if (HandNum == 3)
        {
            Hand3 = n;
        }
        GameObject.Find("Hand" + HandNum.ToString()).GetComponent<UnityEngine.UI.Image>().sprite = cardSprites[n - 1];
    }
    /// <summary>
    /// Moves the enlarged hand card, named by Name, into field slot FieldNum, and does nothing if
    /// that slot is occupied. It copies the id into BattleHand and starts the GoTo clip. It then
    /// hands the id to CallCard with "p", empties the hand slot and refreshes the stats. Showing
    /// the card on the field and drawing a replacement wait for Update.
    /// </summary>
    public void GoToField(int FieldNum)
    {
        if (FieldNum == 1)
        {
            FieldHand = BattleHand1;
        }
        else if (FieldNum == 2)
        {
            FieldHand = BattleHand2;
        }
        else if (FieldNum == 3)
        {
            FieldHand = BattleHand3;
        }

        if (FieldHand == -1)
        {
            if (FieldNum == 1)
            {
                if (Name == "Hand1")
                {
                    BattleHand1 = Hand1;
                }
                else if (Name == "Hand2")
                {
                    BattleHand1 = Hand2;
                }
                else if (Name == "Hand3")
                {
                    BattleHand1 = Hand3;
                }
            }
            else if (FieldNum == 2)
            {
                if (Name == "Hand1")
                {
                    BattleHand2 = Hand1;
                }
                else if (Name == "Hand2")
                {
                    BattleHand2 = Hand2;
                }
                else if (Name == "Hand3")
                {
                    BattleHand2 = Hand3;
                }
            }
            else if (FieldNum == 3)
            {
                if (Name == "Hand1")
                {
                    BattleHand3 = Hand1;
                }
                else if (Name == "Hand2")
                {
                    BattleHand3 = Hand2;
                }
                else if (Name == "Hand3")
                {
                    BattleHand3 = Hand3;
                }
            }
            // AllowGoTo 1 routes Update's timer to its move-finishing branch, and size 2 ignores
            // card clicks until that branch runs.
            AllowGoTo = 1;
            size = 2;
            CardAnim[HandAnimNum].enabled = true;
            CardAnim[HandAnimNum].Play("GoTo" + FieldNum.ToString(), 0, 0f);

            // Update shows the card in FieldHand plus GoToNum and redraws hand slot GoToHandNum.
            GoToNum = FieldNum;
            if (Name == "Hand1")
            {
                GoToHandNum = 1;
                // The id is passed on before the slot is cleared to -1, since the clear would lose
                // it.
                card.CallCard("p", Hand1);
                Hand1 = -1;
            }
            else if (Name == "Hand2")
            {
                GoToHandNum = 2;
                card.CallCard("p", Hand2);
                Hand2 = -1;
            }
            else if (Name == "Hand3")
            {
                GoToHandNum = 3;
                card.CallCard("p", Hand3);
                Hand3 = -1;
            }
            Stats();
        }
    }
    /// <summary>
    /// Plays the enlarged hand card for its effect without placing it. The steps match GoToField,
    /// but with the UseAbility clip and GoToNum 0, so no BattleHand slot changes and Update's
    /// finishing branch targets the object named FieldHand0.
    /// </summary>
    public void UseAbility()
    {

        AllowGoTo = 1;
        size = 2;
        CardAnim[HandAnimNum].enabled = true;
        CardAnim[HandAnimNum].Play("UseAbility", 0, 0f);
        GoToNum = 0;
        if (Name == "Hand1")
        {
            GoToHandNum = 1;
            card.CallCard("p", Hand1);
            Hand1 = -1;
        }
        else if (Name == "Hand2")
        {
            GoToHandNum = 2;
            card.CallCard("p", Hand2);
            Hand2 = -1;
        }
        else if (Name == "Hand3")
        {
            GoToHandNum = 3;
            card.CallCard("p", Hand3);
            Hand3 = -1;
        }

        Stats();

    }
    /// <summary>
    /// Clamps Shield, Atk and Kp for both sides to at least zero, writes all eight values to their
    /// text labels, and loads EndGameScene once either Hp is below one. Hp itself is not clamped,
    /// so it may be shown below zero. For example, an Atk of -2 left by a card effect is stored
    /// back as 0 before it is displayed.
    /// </summary>
    public void Stats()
    {
        if (PlayerPrefs.GetInt("Shield") < 0)
        {
            PlayerPrefs.SetInt("Shield", 0);
        }
        if (PlayerPrefs.GetInt("EnemyShield") < 0)
        {
            PlayerPrefs.SetInt("EnemyShield", 0);
        }
        if (PlayerPrefs.GetInt("Atk") < 0)
        {
            PlayerPrefs.SetInt("Atk", 0);
        }
        if (PlayerPrefs.GetInt("EnemyAtk") < 0)
        {
            PlayerPrefs.SetInt("EnemyAtk", 0);
        }
        if (PlayerPrefs.GetInt("Kp") < 0)
        {
            PlayerPrefs.SetInt("Kp", 0);
        }
        if (PlayerPrefs.GetInt("EnemyKp") < 0)
        {
            PlayerPrefs.SetInt("EnemyKp", 0);
        }
        GameObject.Find("PlayerHp").GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetInt("Hp").ToString() + " Hp";
        GameObject.Find("PlayerAtk").GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetInt("Atk").ToString() + " Atk";
        GameObject.Find("PlayerShield").GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetInt("Shield").ToString() + " Shield";
        GameObject.Find("PlayerKp").GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetInt("Kp").ToString() + " Kawaii Points";
        GameObject.Find("EnemyHp").GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetInt("EnemyHp").ToString() + " Hp";
        GameObject.Find("EnemyAtk").GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetInt("EnemyAtk").ToString() + " Atk";
        GameObject.Find("EnemyShield").GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetInt("EnemyShield").ToString() + " Shield";
        GameObject.Find("EnemyKp").GetComponent<TextMeshProUGUI>().text = PlayerPrefs.GetInt("EnemyKp").ToString() + " Kawaii Points";

        // Checked after the labels are written. For example, Hp 0 with EnemyHp 4 ends the match.
        if (PlayerPrefs.GetInt("Hp") < 1 || PlayerPrefs.GetInt("EnemyHp") < 1)
        {
            SceneManager.LoadScene("EndGameScene");
        }
    }
    /// <summary>
    /// Toggles enlargement of hand card nameNum (1–3) and ignores clicks within 0.5 seconds of the
    /// last accepted one. From size 0 it records the card's position, starts its SizeUp clip and
    /// sets size to 2 until Update finishes the clip. Cards 34, 37 and 40 then show only the
    /// ability button; other cards show a GoToField button for each empty field slot. From size 1
    /// on the same card it shrinks the card and hides every button. A click on another card while
    /// one is enlarged does nothing.
    /// </summary>
    public void SizeUp(int nameNum)
    {
        float currentTime = Time.time;
        if (currentTime - lastSizeUpClickTime >= 0.5f)
        {
            if (size == 0)
            {
                rectTransform = GameObject.Find("Hand" + nameNum.ToString()).GetComponent<RectTransform>();
                size = 2;
                // AllowGoTo 0 tells Update that this is the enlarge animation.
                AllowGoTo = 0;
                posX = rectTransform.anchoredPosition.x;
                posY = rectTransform.anchoredPosition.y;
                HandAnimNum = nameNum - 1;
                CardAnim[HandAnimNum].enabled = true;
                CardAnim[HandAnimNum].Play("Hand" + nameNum.ToString() + "SizeUp", 0, 0f);
                Name = "Hand" + nameNum.ToString();

                if (nameNum == 1)
                {
                    // Returning here skips the field buttons, so these ids can only be used, not
                    // placed.
                    if (Hand1 == 34 || Hand1 == 37 || Hand1 == 40)
                    {
                        GameObject.Find("UseAbility").GetComponent<UnityEngine.UI.Image>().enabled = true;
                        GameObject.Find("UseAbilityTxt").GetComponent<TextMeshProUGUI>().enabled = true;
                        return;
                    }
                }
                if (nameNum == 2)
                {
                    if (Hand2 == 34 || Hand2 == 37 || Hand2 == 40)
                    {
                        GameObject.Find("UseAbility").GetComponent<UnityEngine.UI.Image>().enabled = true;
                        GameObject.Find("UseAbilityTxt").GetComponent<TextMeshProUGUI>().enabled = true;
                        return;
                    }
                }
                if (nameNum == 3)
                {
                    if (Hand3 == 34 || Hand3 == 37 || Hand3 == 40)
                    {
                        GameObject.Find("UseAbility").GetComponent<UnityEngine.UI.Image>().enabled = true;
                        GameObject.Find("UseAbilityTxt").GetComponent<TextMeshProUGUI>().enabled = true;
                        return;
                    }
                }

                if (BattleHand1 == -1)
                {
                    GameObject.Find("GoToField1").GetComponent<UnityEngine.UI.Image>().enabled = true;
                    GameObject.Find("GoToField1Txt").GetComponent<TextMeshProUGUI>().enabled = true;
                }
                if (BattleHand2 == -1)
                {
                    GameObject.Find("GoToField2").GetComponent<UnityEngine.UI.Image>().enabled = true;
                    GameObject.Find("GoToField2Txt").GetComponent<TextMeshProUGUI>().enabled = true;
                }
                if (BattleHand3 == -1)
                {
                    GameObject.Find("GoToField3").GetComponent<UnityEngine.UI.Image>().enabled = true;
                    GameObject.Find("GoToField3Txt").GetComponent<TextMeshProUGUI>().enabled = true;
                }
            }
            else if (size == 1 && Name == "Hand" + nameNum.ToString())
            {
                rectTransform = GameObject.Find("Hand" + nameNum.ToString()).GetComponent<RectTransform>();
                // After a finished move AllowGoTo is 3 and Update has already restored the card to
                // hand size, so the shrink clip is skipped.
                if (AllowGoTo != 3)
                {
                    CardAnim[HandAnimNum].enabled = true;
                    CardAnim[HandAnimNum].Play("Hand" + nameNum.ToString() + "SizeDown", 0, 0f);
                }
                AllowGoTo = 2;
                // After 0.25 seconds StopAnimationSizeDown stops the clip and restores the stored
                // size and position.
                Invoke("StopAnimationSizeDown", .25f);
                size = 0;
                Name = "";
                GameObject.Find("GoToField1").GetComponent<UnityEngine.UI.Image>().enabled = false;
                GameObject.Find("GoToField2").GetComponent<UnityEngine.UI.Image>().enabled = false;
                GameObject.Find("GoToField3").GetComponent<UnityEngine.UI.Image>().enabled = false;
                GameObject.Find("GoToField1Txt").GetComponent<TextMeshProUGUI>().enabled = false;
                GameObject.Find("GoToField2Txt").GetComponent<TextMeshProUGUI>().enabled = false;
                GameObject.Find("GoToField3Txt").GetComponent<TextMeshProUGUI>().enabled = false;
                GameObject.Find("UseAbility").GetComponent<UnityEngine.UI.Image>().enabled = false;
                GameObject.Find("UseAbilityTxt").GetComponent<TextMeshProUGUI>().enabled = false;
            }
            lastSizeUpClickTime = currentTime;
        }
    }
    /// <summary>
    /// Sets up a match. It draws three hand cards, then reads Difficulty (default 1) to name the
    /// bot and set EnemyHp to 20, 25 or 30. It resets every other stat in PlayerPrefs and flips a
    /// coin for turn order. StopTurnAnim later reads back the banner text chosen here to decide
    /// whether the bot moves first. A Difficulty outside 1–3 leaves EnemyHp at its earlier saved
    /// value.
    /// </summary>
    public void Start()
    {
        RandomCards(1);
        RandomCards(2);
        RandomCards(3);

        difficulty = PlayerPrefs.GetInt("Difficulty", 1);
        if(difficulty == 1) 
        {
            GameObject.Find("EnemyName").GetComponent<TextMeshProUGUI>().text = "Easy Bot";
            PlayerPrefs.SetInt("EnemyHp", 20);
        }
        if (difficulty == 2)
        {
            GameObject.Find("EnemyName").GetComponent<TextMeshProUGUI>().text = "Normal Bot";
            PlayerPrefs.SetInt("EnemyHp", 25);
        }
        if (difficulty == 3)
        {
            GameObject.Find("EnemyName").GetComponent<TextMeshProUGUI>().text = "Hard Bot";
            PlayerPrefs.SetInt("EnemyHp", 30);
        }
        PlayerPrefs.SetInt("ExtraTurns", 0);
        PlayerPrefs.SetInt("Galaxy", 0);
        PlayerPrefs.SetInt("Hp", 20);
        PlayerPrefs.SetInt("Atk", 0);
        PlayerPrefs.SetInt("Shield", 0);
        PlayerPrefs.SetInt("Kp", 0);
        // The bot starts with 1 Atk, while the player's Atk stays 0 until StopTurnAnim sets it to
        // 1.
        PlayerPrefs.SetInt("EnemyAtk", 1);
        PlayerPrefs.SetInt("EnemyShield", 0);
        PlayerPrefs.SetInt("EnemyKp", 0);
        PlayerPrefs.Save();
        Stats();
        if (rnd.Next(0,2) == 0)
        {
            GameObject.Find("Turn").GetComponent<UnityEngine.UI.Image>().color = new Color32(0, 255, 255, 232);
            GameObject.Find("TurnTxt").GetComponent<TextMeshProUGUI>().text = "You're Going FIRST";
        }
        else
        {
            GameObject.Find("Turn").GetComponent<UnityEngine.UI.Image>().color = new Color32(255, 0, 145, 232);
            GameObject.Find("TurnTxt").GetComponent<TextMeshProUGUI>().text = "You're Going SECOND";
        }
        TurnAnim.enabled = true;
        TurnAnim.Play("TurnAnim", 0, 0f);
        // Size 2 ignores card clicks until StopTurnAnim clears it two seconds later.
        size = 2;
        Invoke("StopTurnAnim", 2);
    }
    /// <summary>
    /// Ends the two-second banner. It hides the banner, gives the player 1 Atk and unlocks card
    /// clicks. If the banner said the player goes second, it runs the bot's first turn.
    /// </summary>
    private void StopTurnAnim()
    {
        GameObject.Find("Turn").GetComponent<UnityEngine.UI.Image>().color = new Color32(255, 0, 145, 0);
        TurnAnim.enabled = false;
        PlayerPrefs.SetInt("Atk", 1);
        size = 0;
        if (GameObject.Find("TurnTxt").GetComponent<TextMeshProUGUI>().text == "You're Going SECOND")
        {
            EnemyTurn();
        }
    }
    /// <summary>
    /// Spends the player's turn on a fresh hand and gains one Kawaii Point. ExtraTurns is
    /// decremented first, and the bot moves only when it reaches zero. With ExtraTurns 2 it becomes
    /// 1 and the player moves again; with 1 it becomes 0 and the bot moves.
    /// </summary>
    public void Shuffle()
    {
        RandomCards(1);
        RandomCards(2);
        RandomCards(3);
        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") + 1);
        if (PlayerPrefs.GetInt("ExtraTurns") > 0)
        {
            PlayerPrefs.SetInt("ExtraTurns", PlayerPrefs.GetInt("ExtraTurns") - 1);
        }
        if (PlayerPrefs.GetInt("ExtraTurns") <= 0)
        {
            EnemyTurn();
        }
    }
    /// <summary>
    /// Resolves one hit. For "p", at most once per second, the player's Atk goes against the bot's
    /// shield while that shield is above zero, clamped at 0 with nothing spilling into Hp;
    /// otherwise it goes against EnemyHp. For example, EnemyShield 2 and Atk 5 leave the shield at
    /// 0 and Hp unchanged. For "e", EnemyAtk hits the player the same way, and one bot field slot
    /// (1–3), chosen at random, is cleared through DestroyCard. Any other value only refreshes
    /// Stats.
    /// </summary>
    public void Attack(String who)
    {
        if (who == "p")
        {
            float currentTime = Time.time;
            if (currentTime - lastAttackClickTime >= 1.0f)
            {
                // The extra turn is used up before the hit, so the check below sees the remaining
                // count.
                if (PlayerPrefs.GetInt("ExtraTurns") > 0)
                {
                    PlayerPrefs.SetInt("ExtraTurns", PlayerPrefs.GetInt("ExtraTurns") - 1);
                }
                // The hit icons sit at y 94 for hits on the bot and at -94 for hits on the player.
                // Enabling an animator starts a one-second window that Update closes.
                GameObject.Find("Shield").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 94f);
                GameObject.Find("Heart").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 94f);
                if (PlayerPrefs.GetInt("EnemyShield") > 0)
                {
                    PlayerPrefs.SetInt("EnemyShield", PlayerPrefs.GetInt("EnemyShield") - PlayerPrefs.GetInt("Atk"));
                    if (PlayerPrefs.GetInt("EnemyShield") < 0)
                    {
                        PlayerPrefs.SetInt("EnemyShield", 0);
                    }
                    Shield.enabled = true;
                }
                else
                {
                    PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") - PlayerPrefs.GetInt("Atk"));
                    Heart.enabled = true;
                }
                // With nothing on the player's field, the turn passes straight to the bot.
                // Otherwise the destroy menu opens, and the turn passes once Update finishes the
                // chosen destroy clip.
                if (BattleHand1 == -1 && BattleHand2 == -1 && BattleHand3 == -1)
                {
                    if (PlayerPrefs.GetInt("ExtraTurns") <= 0)
                    {
                        EnemyTurn();
                    }
                }
                else
                {
                    DestroyMenu(true);
                }
                lastAttackClickTime = currentTime;
            }
        }
        else if (who == "e")
        {
            GameObject.Find("Shield").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -94f);
            GameObject.Find("Heart").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -94f);
            if (PlayerPrefs.GetInt("Shield") > 0)
            {
                PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") - PlayerPrefs.GetInt("EnemyAtk"));
                if (PlayerPrefs.GetInt("Shield") < 0)
                {
                    PlayerPrefs.SetInt("Shield", 0);
                }
                Shield.enabled = true;
            }
            else
            {
                PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") - PlayerPrefs.GetInt("EnemyAtk"));
                Heart.enabled = true;
            }
            // The slot is picked at random whether or not it holds a card. DestroyCard clears it
            // and plays its clip either way.
            DestroyCard("p" + rnd.Next(1, 4).ToString());
        }
        Stats();
    }
    /// <summary>
    /// Shows or hides the destroy picker. An enlarged card is first shrunk through SizeUp, subject
    /// to that method's 0.5 second gate. Opening shows buttons only for occupied player field
    /// slots; closing hides all three whatever they hold.
    /// </summary>
    public void DestroyMenu(bool open)
    {
        if(size == 1)
        {
            SizeUp(HandAnimNum + 1);
        }
        GameObject.Find("DestroyCardBackground").GetComponent<UnityEngine.UI.Image>().enabled = open;
        if (BattleHand1 != -1 || open == false)
        {
            GameObject.Find("DestroyCard1").GetComponent<UnityEngine.UI.Image>().enabled = open;
            GameObject.Find("DestroyCard1Txt").GetComponent<TextMeshProUGUI>().enabled = open;
            
        }
        if (BattleHand2 != -1 || open == false)
        {
            GameObject.Find("DestroyCard2").GetComponent<UnityEngine.UI.Image>().enabled = open;
            GameObject.Find("DestroyCard2Txt").GetComponent<TextMeshProUGUI>().enabled = open;
            
        }
        if (BattleHand3 != -1 || open == false)
        {
            GameObject.Find("DestroyCard3").GetComponent<UnityEngine.UI.Image>().enabled = open;
            GameObject.Find("DestroyCard3Txt").GetComponent<TextMeshProUGUI>().enabled = open;
            
        }
        GameObject.Find("DestroyCardTxt").GetComponent<TextMeshProUGUI>().enabled = open;
    }
    /// <summary>
    /// Clears one field slot and starts its destroy clip. Tags "e1"–"e3" empty the player's
    /// BattleHand slots and set DestroyNum to 0–2; "p1"–"p3" empty the bot's slots and set
    /// DestroyNum to 3–5. Removing a player card with id 31–33 lowers the Galaxy count by one. The
    /// menu is closed in every case.
    /// </summary>
    public void DestroyCard(String card)
    {
        if(card == "e1")
        {
            if (BattleHand1 >= 31 && BattleHand1 <= 33)
            {
                PlayerPrefs.SetInt("Galaxy", PlayerPrefs.GetInt("Galaxy") - 1);
            }
            BattleHand1 = -1;
            DestroyNum = 0;
        }   
        else if(card == "e2")
        {
            if (BattleHand2 >= 31 && BattleHand2 <= 33)
            {
                PlayerPrefs.SetInt("Galaxy", PlayerPrefs.GetInt("Galaxy") - 1);
            }
            BattleHand2 = -1;
            DestroyNum = 1;
        }
        else if(card == "e3")
        {
            if (BattleHand3 >= 31 && BattleHand3 <= 33)
            {
                PlayerPrefs.SetInt("Galaxy", PlayerPrefs.GetInt("Galaxy") - 1);
            }
            BattleHand3 = -1;
            DestroyNum = 2;
        }
        else if(card == "p1")
        {
            EnemyBattleHand1 = -1;
            DestroyNum = 3;
        }
        else if(card == "p2")
        {
            EnemyBattleHand2 = -1;
            DestroyNum = 4;
        }
        else if(card == "p3")
        {
            EnemyBattleHand3 = -1;
            DestroyNum = 5;
        }
        DestroyAnim[DestroyNum].enabled = true;
        DestroyAnim[DestroyNum].Play("Destroy", 0, 0f);
        DestroyMenu(false);
    }
    /// <summary>
    /// Plays the bot's turn. It chooses a card id and then a move, and either places the card in
    /// its first free slot through CallCard("e") or attacks.
    /// </summary>
    public void EnemyTurn()
    {
        // A new id is drawn only while a bot slot is free. With all three slots full, EnemyN keeps
        // its last value unless an override below replaces it.
        if (EnemyBattleHand1 == -1 || EnemyBattleHand2 == -1 || EnemyBattleHand3 == -1)
        {
            if (difficulty == 1)
            {
                // Easy draws ids 1–22 and redraws duplicates of its field, as well as ids 8–14
                // while EnemyKp is 0.
                EnemyN = rnd.Next(1, 23);
                while (EnemyN == EnemyBattleHand1 || EnemyN == EnemyBattleHand2 || EnemyN == EnemyBattleHand3 || ((EnemyN >= 8 && EnemyN <= 14) && PlayerPrefs.GetInt("EnemyKp") == 0))
                {
                    EnemyN = rnd.Next(1, 23);
                }
            }
            if (difficulty == 2)
            {
                // Normal draws ids 8–22 with the same rules and adds three more: 21 only when
                // EnemyHp is at most 6, 22 only when EnemyKp is at most 4, and 20 only when the
                // player's Atk or Shield is at least 11. && binds tighter than ||, so each id's
                // condition stands alone.
                EnemyN = rnd.Next(8, 23);
                while (EnemyN == EnemyBattleHand1 || EnemyN == EnemyBattleHand2 || EnemyN == EnemyBattleHand3 || ((EnemyN >= 8 && EnemyN <= 14) && PlayerPrefs.GetInt("EnemyKp") == 0) || EnemyN == 21 && PlayerPrefs.GetInt("EnemyHp") > 6 || EnemyN == 22 && PlayerPrefs.GetInt("EnemyKp") > 4 || EnemyN == 20 && (PlayerPrefs.GetInt("Atk") < 11 && PlayerPrefs.GetInt("Shield") < 11))
                {
                    EnemyN = rnd.Next(8, 23);
                }
            }
            if (difficulty == 3)
            {
                // Hard draws ids 8–29 and adds further rules: 23–26 need at least 7 EnemyKp, 27–29
                // need at least 5, 19 is refused below 6 EnemyHp, and 13 below 11.
                EnemyN = rnd.Next(8, 30);
                while (EnemyN == EnemyBattleHand1 || EnemyN == EnemyBattleHand2 || EnemyN == EnemyBattleHand3 || ((EnemyN >= 8 && EnemyN <= 14) && PlayerPrefs.GetInt("EnemyKp") == 0) || ((EnemyN >= 23 && EnemyN <= 26) && PlayerPrefs.GetInt("EnemyKp") < 7) || ((EnemyN >= 27 && EnemyN <= 29) && PlayerPrefs.GetInt("EnemyKp") < 5) || (EnemyN == 19 && PlayerPrefs.GetInt("EnemyHp") < 6) || (EnemyN == 13 && PlayerPrefs.GetInt("EnemyHp") < 11) || EnemyN == 21 && PlayerPrefs.GetInt("EnemyHp") > 6 || EnemyN == 22 && PlayerPrefs.GetInt("EnemyKp") > 4 || EnemyN == 20 && (PlayerPrefs.GetInt("Atk") < 11 && PlayerPrefs.GetInt("Shield") < 11))
                {
                   
                    EnemyN = rnd.Next(8, 30);
                }
                // With no attack and EnemyHp under 11, the drawn id is replaced by 39.
                if (PlayerPrefs.GetInt("EnemyAtk") == 0 && PlayerPrefs.GetInt("EnemyHp") < 11)
                {
                    EnemyN = 39;
                }
            }
        }

        // These overrides apply at every difficulty, whether or not a slot is free. The two Atk
        // ranges do not overlap, so at most one of them fires.
        if (PlayerPrefs.GetInt("EnemyAtk") < 4 && PlayerPrefs.GetInt("EnemyKp") > 0)
        {
            EnemyN = 8;
        }
        if (PlayerPrefs.GetInt("EnemyAtk") > 7 && PlayerPrefs.GetInt("EnemyKp") > 0)
        {
            EnemyN = 11;
        }

        // Move 0 means attack. The checks below run in order, so the lethal check, which comes
        // last, overrides the others. For example, Hp 3 and EnemyAtk 4 give 3 - 4 = -1, which is
        // below 1, so the bot attacks even with 15 Kawaii Points.
        Move = rnd.Next(0, 3);
        if (PlayerPrefs.GetInt("EnemyAtk") < 4)
        {
            Move = 1;
        }
        if (EnemyBattleHand1 == -1 && EnemyBattleHand2 == -1 && EnemyBattleHand3 == -1)
        {
            Move = 1;
        }
        // At 15 or more EnemyKp the bot plays id 30 instead of attacking, unless the lethal check
        // below applies.
        if (PlayerPrefs.GetInt("EnemyKp") >= 15)
        {
            EnemyN = 30;
            Move = 1;
        }
        if (PlayerPrefs.GetInt("Hp") - PlayerPrefs.GetInt("EnemyAtk") < 1)
        {
            Move = 0;
        }

        // A full field turns any Move into an attack.
        if (EnemyBattleHand1 == -1 && Move != 0)
        {
            EnemyFieldNum = 1;
            EnemyBattleHand1 = EnemyN;
        }
        else if (EnemyBattleHand2 == -1 && Move != 0)
        {
            EnemyFieldNum = 2;
            EnemyBattleHand2 = EnemyN;
        }
        else if (EnemyBattleHand3 == -1 && Move != 0)
        {
            EnemyFieldNum = 3;
            EnemyBattleHand3 = EnemyN;
        }
        else
        {
            Attack("e");
            return;
        }
        if (EnemyFieldNum != 0)
        {
            EnemyCardAnim[EnemyFieldNum - 1].enabled = true;
            EnemyCardAnim[EnemyFieldNum - 1].Play("BotHand" + EnemyFieldNum.ToString() + "GoToField", 0, 0f);
        }
        // Once the placing clip has run 0.2 seconds, Update shows cardSprites[EnemyN - 1] on the
        // BotField slot.
        card.CallCard("e",EnemyN);
        
        Stats();


    }
    /// <summary>
    /// Scheduled by SizeUp's shrink branch. It stops the hand card's animator and puts the stored
    /// RectTransform back at the hand size of 82 by 139.4 at its recorded position.
    /// </summary>
    private void StopAnimationSizeDown()
    {
        CardAnim[HandAnimNum].enabled = false;
        rectTransform.sizeDelta = new Vector2(82f, 139.4f);
        rectTransform.anchoredPosition = new Vector2(posX, posY);
    }
    /// <summary>
    /// Polls each running animator and, after a fixed delay, applies the end state of its step.
    /// cardAnimTimer counts for both the player's card clips and the bot's placing clip.
    /// </summary>
    public void Update()
    {
        // One second after a hit, both hit animators and their images are turned off together.
        if (Heart.enabled == true || Shield.enabled == true)
        {
            animationTimer += Time.deltaTime;
            if (animationTimer >= 1f)
            {

                Shield.enabled = false;
                GameObject.Find("Shield").GetComponent<UnityEngine.UI.Image>().enabled = false;
                Heart.enabled = false;
                GameObject.Find("Heart").GetComponent<UnityEngine.UI.Image>().enabled = false;
                animationTimer = 0f;
            }
        }

        // Enlarging ends after 0.15 s. The card is fixed at 200 by 340 in the centre, and size 1
        // lets SizeUp shrink it.
        if (CardAnim[HandAnimNum].enabled == true && AllowGoTo == 0)
        {
            cardAnimTimer += Time.deltaTime;
            if (cardAnimTimer > 0.15f)
            {
                CardAnim[HandAnimNum].enabled = false;
                cardAnimTimer = 0f;
                rectTransform.sizeDelta = new Vector2(200f, 340f);
                rectTransform.anchoredPosition = new Vector2(0f, 0f);
                size = 1;
            }
        }

        // A move or ability ends after 0.19 s. AllowGoTo is set to 3 before SizeUp is called, so
        // that call skips the shrink clip. The sprite is copied to the field before RandomCards
        // replaces the hand slot's sprite. The turn then passes to the bot unless extra turns
        // remain, with the count decremented as in Shuffle.
        if (CardAnim[HandAnimNum].enabled == true && AllowGoTo == 1)
        {
            cardAnimTimer += Time.deltaTime;
            if (cardAnimTimer > 0.19f)
            {
                size = 1;
                CardAnim[HandAnimNum].enabled = false;
                cardAnimTimer = 0f;
                AllowGoTo = 3;
                GameObject.Find("FieldHand" + GoToNum.ToString()).GetComponent<UnityEngine.UI.Image>().enabled = true;
                GameObject.Find("FieldHand" + GoToNum.ToString()).GetComponent<UnityEngine.UI.Image>().sprite = GameObject.Find(Name).GetComponent<UnityEngine.UI.Image>().sprite;
                
                RandomCards(GoToHandNum);
                rectTransform.sizeDelta = new Vector2(82f, 139.4f);
                rectTransform.anchoredPosition = new Vector2(posX, posY);
                SizeUp(GoToHandNum);
                if (PlayerPrefs.GetInt("ExtraTurns") > 0)
                {
                    PlayerPrefs.SetInt("ExtraTurns", PlayerPrefs.GetInt("ExtraTurns") - 1);
                }
                if (PlayerPrefs.GetInt("ExtraTurns") <= 0)
                {
                    EnemyTurn();
                }
            }
        }

        // The bot's placing clip ends after 0.2 s. The played card's sprite is shown on its field
        // slot, and the three bot hand cards are put back at their resting rects.
        if (EnemyCardAnim[EnemyFieldNum - 1].enabled == true)
        {
            cardAnimTimer += Time.deltaTime;
            if (cardAnimTimer > 0.2f && EnemyFieldNum != 0)
            {
                EnemyCardAnim[EnemyFieldNum - 1].enabled = false;
                cardAnimTimer = 0f;
                GameObject.Find("BotField" + EnemyFieldNum.ToString()).GetComponent<UnityEngine.UI.Image>().sprite = cardSprites[EnemyN - 1];
                GameObject.Find("BotField" + EnemyFieldNum.ToString()).GetComponent<UnityEngine.UI.Image>().enabled = true;
                GameObject.Find("BotHand1").GetComponent<RectTransform>().anchoredPosition = new Vector2(218.4f, 144.2f);
                GameObject.Find("BotHand1").GetComponent<RectTransform>().sizeDelta = new Vector2(64.8f, 116.4f);
                GameObject.Find("BotHand2").GetComponent<RectTransform>().anchoredPosition = new Vector2(298.2f, 144.2f);
                GameObject.Find("BotHand2").GetComponent<RectTransform>().sizeDelta = new Vector2(64.8f, 116.4f);
                GameObject.Find("BotHand3").GetComponent<RectTransform>().anchoredPosition = new Vector2(378f, 144.2f);
                GameObject.Find("BotHand3").GetComponent<RectTransform>().sizeDelta = new Vector2(64.8f, 116.4f);
            }
        }
        // A destroy clip ends after 0.19 s, and the field object is hidden and reset to CardBack.
        // Player-field destroys (0–2) call EnemyTurn unless extra turns remain; bot-field destroys
        // (3–5), which come from Attack("e"), do not.
        if (DestroyAnim[DestroyNum].enabled == true)
        {
            destroyAnimTimer += Time.deltaTime;
            if (destroyAnimTimer > 0.19f)
            {
                DestroyAnim[DestroyNum].enabled = false;
                
                if (DestroyNum < 3)
                {
                    GameObject.Find("FieldHand" + (DestroyNum + 1).ToString()).GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 170f);
                    GameObject.Find("FieldHand" + (DestroyNum + 1).ToString()).GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("FieldHand" + (DestroyNum + 1).ToString()).GetComponent<UnityEngine.UI.Image>().sprite = CardBack;
                    if (PlayerPrefs.GetInt("ExtraTurns") <= 0)
                    {
                        EnemyTurn();
                    }

                }
                else if (DestroyNum >= 3)
                {
                    GameObject.Find("BotField" + (DestroyNum - 2).ToString()).GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 170f);
                    GameObject.Find("BotField" + (DestroyNum - 2).ToString()).GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("BotField" + (DestroyNum - 2).ToString()).GetComponent<UnityEngine.UI.Image>().sprite = CardBack;
                }
                destroyAnimTimer = 0f;
            }
        }
    }
}
