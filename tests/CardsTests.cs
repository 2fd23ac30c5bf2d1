/*
 * Calls Cards.CallCard directly with a side, "p" or "e", and a card number, with no scene loaded,
 * then checks the twelve stat keys it may touch in PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class CardsTests
{
    static readonly string[] Keys = { "Hp", "Atk", "Shield", "Kp", "EnemyHp", "EnemyAtk", "EnemyShield", "EnemyKp", "Galaxy", "ExtraTurns", "EnemyGalaxy", "EnemyExtraTurns" };
    readonly Cards cards = new Cards();

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from empty prefs; DeleteAll
    /// clears them in memory and leaves the saved file alone.
    /// </summary>
    public CardsTests() => PlayerPrefs.DeleteAll();

    /// <summary>
    /// Joins all twelve keys as "Hp=0,Atk=2,...", so one string assertion covers every key, those
    /// that must stay 0 included.
    /// </summary>
    static string State() => string.Join(",", Keys.Select(key => key + "=" + Pref(key)));

    [Fact]
    public void StatCardRaisesOnlyTheSideThatPlaysIt()
    {
        cards.CallCard("p", 4);
        cards.CallCard("e", 1);
        Assert.Equal("Hp=0,Atk=2,Shield=1,Kp=0,EnemyHp=0,EnemyAtk=3,EnemyShield=0,EnemyKp=0,Galaxy=0,ExtraTurns=0,EnemyGalaxy=0,EnemyExtraTurns=0", State());
    }

    [Fact]
    public void PowerCardNeedsKpFromThePlayerButNotFromTheEnemy()
    {
        cards.CallCard("p", 8);
        Assert.Equal(0, Pref("Atk"));
        PlayerPrefs.SetInt("Kp", 1);
        cards.CallCard("p", 8);
        Assert.Equal(5, Pref("Atk"));
        Assert.Equal(0, Pref("Kp"));
        cards.CallCard("e", 8);
        Assert.Equal(5, Pref("EnemyAtk"));
        // The enemy plays card 8 with no Kp and its Kp goes to -1.
        Assert.Equal(-1, Pref("EnemyKp"));
    }

    [Fact]
    public void GalaxyChainWorksOnlyInOrder()
    {
        PlayerPrefs.SetInt("Kp", 4);
        PlayerPrefs.SetInt("EnemyAtk", 6);
        cards.CallCard("p", 32);
        cards.CallCard("p", 34);
        // 32 and 34 before 31 change nothing; 31 starts the chain.
        Assert.Equal((0, 0, 4, 6), (Pref("Galaxy"), Pref("ExtraTurns"), Pref("Kp"), Pref("EnemyAtk")));
        cards.CallCard("p", 31);
        Assert.Equal((1, 2, 0), (Pref("Galaxy"), Pref("ExtraTurns"), Pref("Kp")));
        cards.CallCard("p", 33);
        Assert.Equal((1, 2), (Pref("Galaxy"), Pref("ExtraTurns")));
        cards.CallCard("p", 32);
        cards.CallCard("p", 33);
        Assert.Equal((3, 9), (Pref("Galaxy"), Pref("ExtraTurns")));
        PlayerPrefs.SetInt("EnemyKp", 2);
        PlayerPrefs.SetInt("EnemyShield", 3);
        cards.CallCard("p", 34);
        Assert.Equal((0, 0, 0, 3), (Pref("EnemyKp"), Pref("EnemyShield"), Pref("EnemyAtk"), Pref("Galaxy")));
        cards.CallCard("e", 31);
        cards.CallCard("e", 32);
        // The enemy's chain is counted apart: its 31 and 32 leave the player's Galaxy 3 and
        // ExtraTurns 9 as they were.
        Assert.Equal((1, 1, 3, 9), (Pref("EnemyGalaxy"), Pref("EnemyExtraTurns"), Pref("Galaxy"), Pref("ExtraTurns")));
    }

    [Fact]
    public void UnknownCardOrSideChangesNothing()
    {
        foreach (string key in Keys) PlayerPrefs.SetInt(key, 5);
        string before = State();
        cards.CallCard("p", 41);
        cards.CallCard("e", -1);
        cards.CallCard("x", 1);
        // Card 41, card -1 and side "x" each leave every key at 5.
        Assert.Equal(before, State());
    }
}
