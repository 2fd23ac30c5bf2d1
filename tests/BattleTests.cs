/*
 * Plays whole battles through the real scene: each test opens the battle menu, picks a difficulty
 * and clicks Battle's buttons using helpers from Game. Results are read back from PlayerPrefs
 * keys, shown objects and sprite names, and tests write keys between clicks to steer the enemy or
 * stage an attack.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class BattleTests
{
    static readonly int[] Starters = { 0, 1, 2, 3, 4, 5, 6 };

    /// <summary>Starts a battle with this deck, past the two-second turn banner.</summary>
    static void Battle(int difficulty, params int[] deck)
    {
        New();
        Deck(deck);
        // Start plays one second, so the menu is running before the difficulty click.
        Program.Start("BattleMenuScene");
        Click("BattleMenu.Difficulty " + difficulty);
        Engine.Play(2);
    }

    /// <summary>With no Kp and under 4 Atk, the enemy's next move is a card from its own draw.</summary>
    static void CalmEnemy()
    {
        // Set again before each turn-ending click, because enemy moves change these keys; the last
        // test sees EnemyAtk go from 2 to 8.
        PlayerPrefs.SetInt("EnemyAtk", 1);
        PlayerPrefs.SetInt("EnemyKp", 0);
    }

    static string[] Hand() => new[] { Sprite("Hand1"), Sprite("Hand2"), Sprite("Hand3") };
    /// <summary>
    /// Only enemy slots now shown count, so the length rises by one each time the enemy places a
    /// card.
    /// </summary>
    static string[] EnemyField() => new[] { "BotField1", "BotField2", "BotField3" }.Where(Shown).Select(Sprite).ToArray();

    [Theory]
    [InlineData(1, "Easy Bot", 20)]
    [InlineData(2, "Normal Bot", 25)]
    [InlineData(3, "Hard Bot", 30)]
    public void BattleStartsAtTheChosenDifficultyWithAHandFromTheDeck(int difficulty, string enemy, int enemyHp)
    {
        New();
        Deck(3, 4, 5, 6, 7, 8, 9);
        PlayerPrefs.SetInt("c0", 1);
        Program.Start("BattleMenuScene");
        Click("BattleMenu.Difficulty " + difficulty);
        Assert.Equal((enemy, enemyHp + " Hp", "20 Hp"), (Text("EnemyName"), Text("EnemyHp"), Text("PlayerHp")));
        Assert.Equal(3, Hand().Distinct().Count());
        // The hand comes from the deck 3 to 9 even with the c0 key set: "c7" gives 7 through
        // Substring(1).
        Assert.All(Hand(), card => Assert.InRange(int.Parse(card.Substring(1)), 3, 9));
        Assert.Equal(0, Pref("Atk"));
        Engine.Play(1.5f);
        Assert.Equal(1, Pref("Atk"));
    }

    [Fact]
    public void PlayingACardAppliesItFillsTheSlotDrawsAgainAndTheEnemyAnswers()
    {
        Battle(1, Starters);
        CalmEnemy();
        int enemyCards = EnemyField().Length;
        string played = Sprite("Hand1");
        Click("Battle.SizeUp 1");
        Assert.True(Shown("GoToField1") && Shown("GoToField2") && Shown("GoToField3"));
        int points = Pref("Atk") + Pref("Shield") + Pref("Hp");
        // Program.Command plays no frames, so the stat change is checked before the next second
        // lets the card land in FieldHand2 and the hand refill.
        Program.Command("Battle.GoToField 2");
        // Every starter card adds three points to Atk, Shield and Hp together.
        Assert.Equal(points + 3, Pref("Atk") + Pref("Shield") + Pref("Hp"));
        Engine.Play(1);
        Assert.Equal(played, Sprite("FieldHand2"));
        Assert.NotEqual(played, Sprite("Hand1"));
        Assert.False(Shown("GoToField1"));
        Assert.Equal(enemyCards + 1, EnemyField().Length);
    }

    [Fact]
    public void AbilityCardOffersOnlyUseAbilityAndTakesNoSlot()
    {
        Battle(1, 0, 1, 2, 3, 33, 36, 39);
        string[] abilities = { "c33", "c36", "c39" };
        // Shuffles up to 20 times until ability card 33, 36 or 39 is in hand; FindIndex gives its
        // 0-based slot, so adding 1 names Hand1 to Hand3.
        for (int tries = 0; !Hand().Intersect(abilities).Any() && tries < 20; tries++)
        {
            CalmEnemy();
            Click("Battle.Shuffle");
        }
        int slot = System.Array.FindIndex(Hand(), abilities.Contains) + 1;
        string ability = Sprite("Hand" + slot);
        CalmEnemy();
        // Two SizeUp clicks on one slot leave Use Ability hidden; the third shows it, with no
        // field choices.
        Click("Battle.SizeUp " + slot);
        Click("Battle.SizeUp " + slot);
        Assert.False(Shown("UseAbility") || Shown("UseAbilityTxt"));
        Click("Battle.SizeUp " + slot);
        Assert.True(Shown("UseAbility") && Shown("UseAbilityTxt"));
        Assert.False(Shown("GoToField1") || Shown("GoToField2") || Shown("GoToField3"));
        Click("Battle.UseAbility");
        Assert.Equal(ability, Sprite("FieldHand0"));
        Assert.False(Shown("FieldHand1") || Shown("FieldHand2") || Shown("FieldHand3"));
        Assert.False(Shown("UseAbility") || Shown("UseAbilityTxt"));
    }

    [Fact]
    public void ShuffleGivesAKpAndANewHand()
    {
        Battle(1, Starters);
        CalmEnemy();
        string[] hand = Hand();
        Click("Battle.Shuffle");
        Assert.Equal(1, Pref("Kp"));
        Assert.All(Enumerable.Range(0, 3), slot => Assert.NotEqual(hand[slot], Hand()[slot]));
        Assert.Equal(3, Hand().Distinct().Count());
    }

    [Fact]
    public void AttackHitsShieldBeforeHpAndTheDestroyMenuFreesASlot()
    {
        Battle(1, Starters);
        CalmEnemy();
        Click("Battle.SizeUp 1");
        Click("Battle.GoToField 1");
        PlayerPrefs.SetInt("EnemyShield", 2);
        PlayerPrefs.SetInt("Atk", 5);
        int enemyHp = Pref("EnemyHp");
        // 5 Atk against a shield of 2 empties the shield and leaves Hp untouched; the destroy menu
        // then offers only slot 1, the one card on the field.
        Click("Battle.Attack p");
        Assert.Equal((0, enemyHp), (Pref("EnemyShield"), Pref("EnemyHp")));
        Assert.True(Shown("DestroyCardBackground") && Shown("DestroyCard1"));
        Assert.False(Shown("DestroyCard2") || Shown("DestroyCard3"));
        CalmEnemy();
        int enemyCards = EnemyField().Length;
        // Destroying "e1" clears the player's FieldHand1 and closes the menu, and the enemy
        // answers with one more card.
        Click("Battle.DestroyCard e1");
        Assert.False(Shown("FieldHand1") || Shown("DestroyCardBackground") || Shown("DestroyCard1"));
        Assert.Equal(enemyCards + 1, EnemyField().Length);
        CalmEnemy();
        Click("Battle.SizeUp 1");
        Click("Battle.GoToField 1");
        Assert.True(Shown("FieldHand1"));
        PlayerPrefs.SetInt("EnemyShield", 0);
        PlayerPrefs.SetInt("Atk", 5);
        enemyHp = Pref("EnemyHp");
        Click("Battle.Attack p");
        Assert.Equal(enemyHp - 5, Pref("EnemyHp"));
    }

    [Theory]
    [InlineData(1, 0, 21)]
    [InlineData(2, 7, 21)]
    [InlineData(3, 7, 28)]
    public void EnemyDrawsFromItsDifficultysRange(int difficulty, int lowest, int highest)
    {
        // Easy draws from cards 0 to 21, Normal from 7 to 21 and Hard from 7 to 28, checked over
        // three enemy turns.
        Battle(difficulty, Starters);
        for (int turn = 0; turn < 3; turn++)
        {
            CalmEnemy();
            Click("Battle.Shuffle");
        }
        Assert.NotEmpty(EnemyField());
        Assert.All(EnemyField(), card => Assert.InRange(int.Parse(card.Substring(1)), lowest, highest));
    }

    [Fact]
    public void ExtraTurnsThenCardThirtyAtFifteenKpThenALethalAttackOverAnyCard()
    {
        Battle(1, Starters);
        CalmEnemy();
        int enemyCards = EnemyField().Length;
        // With two extra turns the first shuffle spends one and the enemy doesn't move; the next
        // shuffle lets it play.
        PlayerPrefs.SetInt("ExtraTurns", 2);
        Click("Battle.Shuffle");
        Assert.Equal((1, enemyCards), (Pref("ExtraTurns"), EnemyField().Length));
        Click("Battle.Shuffle");
        Assert.Equal(enemyCards + 1, EnemyField().Length);
        PlayerPrefs.SetInt("EnemyKp", 15);
        PlayerPrefs.SetInt("EnemyAtk", 2);
        // At 15 Kp the enemy plays c29, which sets EnemyAtk to 8 and spends all its Kp.
        Click("Battle.Shuffle");
        Assert.Contains("c29", EnemyField());
        Assert.Equal((8, 0), (Pref("EnemyAtk"), Pref("EnemyKp")));
        PlayerPrefs.SetInt("EnemyKp", 15);
        PlayerPrefs.SetInt("EnemyAtk", 3);
        PlayerPrefs.SetInt("Shield", 0);
        PlayerPrefs.SetInt("Hp", 2);
        // 15 Kp again with 3 Atk against 2 Hp and no shield ends the battle in EndGameScene with
        // "You lose!" and 20 gold.
        Click("Battle.Shuffle");
        Assert.Equal("EndGameScene", Engine.sceneName);
        Assert.Equal(("You lose!", 20), (Text("GameEndTxt"), Pref("gold")));
    }
}
