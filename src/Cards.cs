/*
 * Applies the effect of one numbered card to game stats kept in PlayerPrefs, for either the player
 * or the enemy. CallCard picks a branch from the side code, then a switch on the card number reads
 * and writes integer keys such as Atk, Shield, Hp and Kp and their Enemy-prefixed counterparts.
 * Nothing is returned or held in fields; every result lives in PlayerPrefs, so any later GetInt on
 * those keys sees the new values. Player cards 32 to 34 act only when Galaxy holds 1, 2 or 3,
 * values that cards 31, 32 and 33 produce in turn starting from 0.
 */
using UnityEngine;

/// <summary>
/// Plain class rather than a component, so callers create it with new; it keeps no state of its own
/// between calls.
/// </summary>
public class Cards
{
    /// <summary>
    /// who is "p" for the player or "e" for the enemy; any other value matches neither branch and
    /// changes nothing. Card numbers run from 0 to 40, and anything else logs an error and leaves
    /// every stat as it was.
    /// </summary>
    public void CallCard(string who, int cardNumber)
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never set, so a card read against an
        // unset stat starts from 0, e.g. card 1 on an unset Atk leaves Atk at 3.
        if (who == "p")
        {
            switch (cardNumber)
            {
                // ΤΑΚΤΙΚΕΣ
                case 0:
                    // Card 0 has no effect on either side.
                    break;
                case 1:
                    // Cards 1 to 7 are free flat boosts worth 3 points in total, split across Atk,
                    // Shield and Hp, e.g. card 4 turns Atk 2 and Shield 1 into Atk 4 and Shield 2.
                    PlayerPrefs.SetInt("Atk", PlayerPrefs.GetInt("Atk") + 3);
                    break;
                case 2:
                    PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") + 3);
                    break;
                case 3:
                    PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") + 3);
                    break;
                case 4:
                    PlayerPrefs.SetInt("Atk", PlayerPrefs.GetInt("Atk") + 2);
                    PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") + 1);
                    break;
                case 5:
                    PlayerPrefs.SetInt("Atk", PlayerPrefs.GetInt("Atk") + 1);
                    PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") + 2);
                    break;
                case 6:
                    PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") + 2);
                    PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") + 1);
                    break;
                case 7:
                    PlayerPrefs.SetInt("Atk", PlayerPrefs.GetInt("Atk") + 1);
                    PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") + 1);
                    PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") + 1);
                    break;
                
                // ΕΙΔΙΚΕΣ
                case 8:
                    // Cards 8 to 14 cost 1 Kp and need at least 1; with Kp at 0 the whole card
                    // does nothing, so Kp never drops below 0 here.
                    if (PlayerPrefs.GetInt("Kp") > 0)
                    {
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 1);
                        PlayerPrefs.SetInt("Atk", PlayerPrefs.GetInt("Atk") + 5);
                    }
                    break;
                case 9:
                    if (PlayerPrefs.GetInt("Kp") > 0)
                    {
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 1);
                        PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") + 5);
                    }
                    break;
                case 10:
                    if (PlayerPrefs.GetInt("Kp") > 0)
                    {
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 1);
                        PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") + 5);
                    }
                    break;
                case 11:
                    if (PlayerPrefs.GetInt("Kp") > 0)
                    {
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 1);
                        // Atk is doubled before Shield is cleared, e.g. Atk 4 and Shield 6 become
                        // Atk 8 and Shield 0.
                        PlayerPrefs.SetInt("Atk", PlayerPrefs.GetInt("Atk") * 2);
                        PlayerPrefs.SetInt("Shield", 0);
                    }
                    break;
                case 12:
                    if (PlayerPrefs.GetInt("Kp") > 0)
                    {
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 1);
                        // Mirror of card 11: Shield 5 and Atk 3 become Shield 10 and Atk 0.
                        PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") * 2);
                        PlayerPrefs.SetInt("Atk", 0);
                    }
                    break;
                case 13:
                    if (PlayerPrefs.GetInt("Kp") > 0)
                    {
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 1);
                        PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") + 15);
                        // Hp has no lower bound here, so Hp 8 becomes -2 while Shield gains 15.
                        PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") - 10);
                    }
                    break;
                case 14:
                    if (PlayerPrefs.GetInt("Kp") > 0)
                    {
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 1);
                        // The old Atk must be saved first because the next line overwrites it with
                        // Shield; Atk 3 and Shield 7 end as Atk 7 and Shield 3.
                        int savedAtk = PlayerPrefs.GetInt("Atk");
                        PlayerPrefs.SetInt("Atk", PlayerPrefs.GetInt("Shield"));
                        PlayerPrefs.SetInt("Shield", savedAtk);
                    }
                    break;
                case 15:
                    // Card 15 adds 3 Kp with no cost or condition.
                    PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") + 3);
                    break;
                case 16:
                    // Kp is replaced, not increased, by Atk, so any Kp held before is lost: Kp 4
                    // and Atk 6 become Kp 6 and Atk 0.
                    PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Atk"));
                    PlayerPrefs.SetInt("Atk", 0);
                    break;
                case 17:
                    // Card 17 trades all Atk and Shield for a flat 10 Kp, whatever their size.
                    PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") + 10);
                    PlayerPrefs.SetInt("Atk", 0);
                    PlayerPrefs.SetInt("Shield", 0);
                    break;
                case 18:
                    // Doubling leaves Kp 0 at 0; Kp 6 becomes 12.
                    PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") * 2);
                    break;
                case 19:
                    PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") + 5);
                    // Card 19 buys 5 Kp for 5 Hp with no check on Hp, so Hp 3 becomes -2.
                    PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") - 5);
                    break;
                case 20:
                    // Either enemy stat above 10 is enough; at exactly 10 both fail and no Kp is
                    // gained.
                    if (PlayerPrefs.GetInt("EnemyAtk") > 10 || PlayerPrefs.GetInt("EnemyShield") > 10)
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") + 7);
                    break;
                case 21:
                    // Pays 7 Kp only while Hp is 6 or less.
                    if (PlayerPrefs.GetInt("Hp") < 7)
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") + 7);
                    break;
                case 22:
                    // Tops up only below 5: Kp 4 becomes 9, while Kp 5 stays 5.
                    if (PlayerPrefs.GetInt("Kp") < 5)
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") + 5);
                    break;
                case 23:
                    // Greater than 6 means at least 7, the cost taken below, so Kp 7 ends at 0
                    // with Atk, Shield and Hp each up by 5.
                    if (PlayerPrefs.GetInt("Kp") > 6)
                    {
                        PlayerPrefs.SetInt("Atk", PlayerPrefs.GetInt("Atk") + 5);
                        PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") + 5);
                        PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") + 5);
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 7);
                    }
                    break;
                case 24:
                    // Hp is set to the Kp value, not added to it, so Hp 12 with Kp 3 becomes Hp 3
                    // and Kp 0.
                    PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Kp"));
                    PlayerPrefs.SetInt("Kp", 0);
                    break;
                case 25:
                    // Cards 25 and 26 each need at least 7 Kp and clear one enemy stat,
                    // EnemyShield here and EnemyAtk in card 26, spending exactly 7.
                    if (PlayerPrefs.GetInt("Kp") > 6)
                    {
                        PlayerPrefs.SetInt("EnemyShield", 0);
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 7);
                    }
                    break;
                case 26:
                    if (PlayerPrefs.GetInt("Kp") > 6)
                    {
                        PlayerPrefs.SetInt("EnemyAtk", 0);
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 7);
                    }
                    break;
                case 27:
                    // Cards 27 to 29 need at least 5 Kp and spend 5; here Hp 6 becomes 12 and
                    // Shield rises by 1.
                    if (PlayerPrefs.GetInt("Kp") > 4)
                    {
                        PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") * 2);
                        PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") + 1);
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 5);
                    }
                    break;
                case 28:
                    if (PlayerPrefs.GetInt("Kp") > 4)
                    {
                        PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") + 10);
                        // EnemyShield has no lower bound here, so EnemyShield 4 becomes -6.
                        PlayerPrefs.SetInt("EnemyShield", PlayerPrefs.GetInt("EnemyShield") - 10);
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 5);
                    }
                    break;
                case 29:
                    if (PlayerPrefs.GetInt("Kp") > 4)
                    {
                        // Atk rises by 5 while the player's own Shield and the enemy's Shield are
                        // both cleared.
                        PlayerPrefs.SetInt("Atk", PlayerPrefs.GetInt("Atk") + 5);
                        PlayerPrefs.SetInt("Shield", 0);
                        PlayerPrefs.SetInt("EnemyShield", 0);
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 5);
                    }
                    break;
                case 30:
                    // Needs at least 15 Kp and spends 15; Atk 3 becomes 12.
                    if (PlayerPrefs.GetInt("Kp") > 14)
                    {
                        PlayerPrefs.SetInt("Atk", PlayerPrefs.GetInt("Atk") * 4);
                        PlayerPrefs.SetInt("Kp", PlayerPrefs.GetInt("Kp") - 15);
                    }
                    break;
                
                // ΟΙ ΣΥΝΕΧΕΙΕΣ ΕΙΔΙΚΕΣ
                case 31:
                    // Card 31 has no condition: it clears Kp, adds 2 extra turns and raises Galaxy
                    // by 1 each time it is played, so two plays from 0 leave Galaxy at 2.
                    PlayerPrefs.SetInt("Kp", 0);
                    PlayerPrefs.SetInt("Galaxy", PlayerPrefs.GetInt("Galaxy") + 1);
                    PlayerPrefs.SetInt("ExtraTurns", PlayerPrefs.GetInt("ExtraTurns") + 2);
                    break;
                case 32:
                    // Acts only when Galaxy is exactly 1 and moves it to 2; card 33 needs 2 and
                    // moves it to 3, so going through 31, 32 and 33 from 0 grants 2, 3 and 4 extra
                    // turns, 9 in all.
                    if(PlayerPrefs.GetInt("Galaxy") == 1)
                    {
                        PlayerPrefs.SetInt("Kp", 0);
                        PlayerPrefs.SetInt("ExtraTurns", PlayerPrefs.GetInt("ExtraTurns") + 3);
                        PlayerPrefs.SetInt("Galaxy", PlayerPrefs.GetInt("Galaxy") + 1);
                    }
                    break;
                case 33:
                    if(PlayerPrefs.GetInt("Galaxy") == 2)
                    {
                        PlayerPrefs.SetInt("Kp", 0);
                        PlayerPrefs.SetInt("ExtraTurns", PlayerPrefs.GetInt("ExtraTurns") + 4);
                        PlayerPrefs.SetInt("Galaxy", PlayerPrefs.GetInt("Galaxy") + 1);
                    }
                    break;
                case 34:
                    // Card 34 needs Galaxy 3 and does not change Galaxy, so it can fire again on
                    // every later play.
                    if(PlayerPrefs.GetInt("Galaxy") == 3)
                    {
                        PlayerPrefs.SetInt("EnemyKp", 0);
                        PlayerPrefs.SetInt("EnemyShield", 0);
                        PlayerPrefs.SetInt("EnemyAtk", 0);
                    }
                    break;
                case 35:
                    // Both conditions must hold: Kp exactly 0 and Hp 9 or less, e.g. Hp 4 becomes
                    // 14.
                    if (PlayerPrefs.GetInt("Kp") == 0 && PlayerPrefs.GetInt("Hp") < 10)
                        PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") + 10);
                    break;
                case 36:
                    // Tests Atk below 5 but heals Hp, again only when Kp is exactly 0.
                    if (PlayerPrefs.GetInt("Kp") == 0 && PlayerPrefs.GetInt("Atk") < 5)
                        PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") + 10);
                    break;
                case 37:
                    // Kp is set to 0 whatever it held, in exchange for 4 Atk.
                    PlayerPrefs.SetInt("Atk", PlayerPrefs.GetInt("Atk") + 4);
                    PlayerPrefs.SetInt("Kp", 0);
                    break;
                case 38:
                    // No lower bound, so EnemyAtk 3 becomes -2.
                    PlayerPrefs.SetInt("EnemyAtk", PlayerPrefs.GetInt("EnemyAtk") - 5);
                    break;
                case 39:
                    // Hp is set to 20, not raised by 20, so Hp 25 with Atk 0 drops to 20.
                    if (PlayerPrefs.GetInt("Atk") == 0)
                        PlayerPrefs.SetInt("Hp", 20);
                    break;
                case 40:
                    // Lowers EnemyHp directly and leaves EnemyShield unchanged.
                    PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") - 4);
                    break;

                default:
                    // Reached by any card number outside 0 to 40.
                    Debug.LogError("Invalid card number.");
                    break;
            }
        }
        // A separate if rather than else if; after the player branch runs this test is false, so a
        // card is never applied twice.
        if (who == "e")
        {
            // Same card numbers with Enemy-prefixed keys, and cards that hit the opponent target
            // the player's keys instead.
            switch (cardNumber)
            {
                // ΤΑΚΤΙΚΕΣ
                case 0:
                    break;
                case 1:
                    PlayerPrefs.SetInt("EnemyAtk", PlayerPrefs.GetInt("EnemyAtk") + 3);
                    break;
                case 2:
                    PlayerPrefs.SetInt("EnemyShield", PlayerPrefs.GetInt("EnemyShield") + 3);
                    break;
                case 3:
                    PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") + 3);
                    break;
                case 4:
                    PlayerPrefs.SetInt("EnemyAtk", PlayerPrefs.GetInt("EnemyAtk") + 2);
                    PlayerPrefs.SetInt("EnemyShield", PlayerPrefs.GetInt("EnemyShield") + 1);
                    break;
                case 5:
                    PlayerPrefs.SetInt("EnemyAtk", PlayerPrefs.GetInt("EnemyAtk") + 1);
                    PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") + 2);
                    break;
                case 6:
                    PlayerPrefs.SetInt("EnemyShield", PlayerPrefs.GetInt("EnemyShield") + 2);
                    PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") + 1);
                    break;
                case 7:
                    PlayerPrefs.SetInt("EnemyAtk", PlayerPrefs.GetInt("EnemyAtk") + 1);
                    PlayerPrefs.SetInt("EnemyShield", PlayerPrefs.GetInt("EnemyShield") + 1);
                    PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") + 1);
                    break;
                
                // ΕΙΔΙΚΕΣ
                case 8:
                    // Enemy special cards subtract their cost without testing EnemyKp first, so
                    // EnemyKp 0 becomes -1 while EnemyAtk still gains 5.
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 1);
                    PlayerPrefs.SetInt("EnemyAtk", PlayerPrefs.GetInt("EnemyAtk") + 5);
                    break;
                case 9:
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 1);
                    PlayerPrefs.SetInt("EnemyShield", PlayerPrefs.GetInt("EnemyShield") + 5);
                    break;
                case 10:
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 1);
                    PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") + 5);
                    break;
                case 11:
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 1);
                    PlayerPrefs.SetInt("EnemyAtk", PlayerPrefs.GetInt("EnemyAtk") * 2);
                    PlayerPrefs.SetInt("EnemyShield", 0);
                    break;
                case 12:
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 1);
                    PlayerPrefs.SetInt("EnemyShield", PlayerPrefs.GetInt("EnemyShield") * 2);
                    PlayerPrefs.SetInt("EnemyAtk", 0);
                    break;
                case 13:
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 1);
                    PlayerPrefs.SetInt("EnemyShield", PlayerPrefs.GetInt("EnemyShield") + 15);
                    PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") - 10);
                    break;
                case 14:
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 1);
                    // Same swap as the player's card 14; the saved value keeps EnemyAtk from being
                    // lost when EnemyShield is copied over it.
                    int savedEnemyAtk = PlayerPrefs.GetInt("EnemyAtk");
                    PlayerPrefs.SetInt("EnemyAtk", PlayerPrefs.GetInt("EnemyShield"));
                    PlayerPrefs.SetInt("EnemyShield", savedEnemyAtk);
                    break;
                case 15:
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") + 3);
                    break;
                case 16:
                    // EnemyKp is replaced by EnemyAtk, dropping whatever EnemyKp held.
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyAtk"));
                    PlayerPrefs.SetInt("EnemyAtk", 0);
                    break;
                case 17:
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") + 10);
                    PlayerPrefs.SetInt("EnemyAtk", 0);
                    PlayerPrefs.SetInt("EnemyShield", 0);
                    break;
                case 18:
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") * 2);
                    break;
                case 19:
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") + 5);
                    PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") - 5);
                    break;
                case 20:
                    // Looks at the player's Atk and Shield, either above 10.
                    if (PlayerPrefs.GetInt("Atk") > 10 || PlayerPrefs.GetInt("Shield") > 10)
                        PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") + 7);
                    break;
                case 21:
                    if (PlayerPrefs.GetInt("EnemyHp") < 7)
                        PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") + 7);
                    break;
                case 22:
                    if (PlayerPrefs.GetInt("EnemyKp") < 5)
                        PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") + 5);
                    break;
                case 23:
                    // Applied at any EnemyKp, so EnemyKp 3 ends at -4.
                    PlayerPrefs.SetInt("EnemyAtk", PlayerPrefs.GetInt("EnemyAtk") + 5);
                    PlayerPrefs.SetInt("EnemyShield", PlayerPrefs.GetInt("EnemyShield") + 5);
                    PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") + 5);
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 7);
                    break;
                case 24:
                    PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyKp"));
                    PlayerPrefs.SetInt("EnemyKp", 0);
                    break;
                case 25:
                    // Cards 25 and 26 on this side clear the player's Shield or Atk and take 7
                    // EnemyKp.
                    PlayerPrefs.SetInt("Shield", 0);
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 7);
                    break;
                case 26:
                    PlayerPrefs.SetInt("Atk", 0);
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 7);
                    break;
                case 27:
                    // EnemyHp 6 becomes 12 and EnemyShield rises by 1, at a cost of 5 EnemyKp.
                    PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") * 2);
                    PlayerPrefs.SetInt("EnemyShield", PlayerPrefs.GetInt("EnemyShield") + 1);
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 5);
                    break;
                case 28:
                    PlayerPrefs.SetInt("EnemyShield", PlayerPrefs.GetInt("EnemyShield") + 10);
                    // The player's Shield has no lower bound, so Shield 4 becomes -6.
                    PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") - 10);
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 5);
                    break;
                case 29:
                    PlayerPrefs.SetInt("EnemyAtk", PlayerPrefs.GetInt("EnemyAtk") + 5);
                    PlayerPrefs.SetInt("EnemyShield", 0);
                    PlayerPrefs.SetInt("Shield", 0);
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 5);
                    break;
                case 30:
                    // EnemyAtk 3 becomes 12; EnemyKp 2 becomes -13.
                    PlayerPrefs.SetInt("EnemyAtk", PlayerPrefs.GetInt("EnemyAtk") * 4);
                    PlayerPrefs.SetInt("EnemyKp", PlayerPrefs.GetInt("EnemyKp") - 15);
                    break;
                
                // ΟΙ ΣΥΝΕΧΕΙΕΣ ΕΙΔΙΚΕΣ
                case 31:
                    // Adds 1 extra turn where the player's card 31 adds 2; EnemyGalaxy is raised,
                    // but enemy cards 32 to 34 below never read it.
                    PlayerPrefs.SetInt("EnemyKp", 0);
                    PlayerPrefs.SetInt("EnemyGalaxy", PlayerPrefs.GetInt("EnemyGalaxy") + 1);
                    PlayerPrefs.SetInt("EnemyExtraTurns", PlayerPrefs.GetInt("EnemyExtraTurns") + 1);
                    break;
                case 32:
                    // Cards 32, 33 and 34 have no effect on the enemy side.
                    break;
                case 33:
                    break;
                case 34:
                    break;
                case 35:
                    // Heals 10 only when EnemyKp is exactly 0 and EnemyHp is 9 or less.
                    if (PlayerPrefs.GetInt("EnemyKp") == 0 && PlayerPrefs.GetInt("EnemyHp") < 10)
                        PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") + 10);
                    break;
                case 36:
                    if (PlayerPrefs.GetInt("EnemyKp") == 0 && PlayerPrefs.GetInt("EnemyAtk") < 5)
                        PlayerPrefs.SetInt("EnemyHp", PlayerPrefs.GetInt("EnemyHp") + 10);
                    break;
                case 37:
                    // EnemyKp is cleared whatever it held, in exchange for 4 EnemyAtk.
                    PlayerPrefs.SetInt("EnemyAtk", PlayerPrefs.GetInt("EnemyAtk") + 4);
                    PlayerPrefs.SetInt("EnemyKp", 0);
                    break;
                case 38:
                    // Lowers the player's Atk with no lower bound, so Atk 2 becomes -3.
                    PlayerPrefs.SetInt("Atk", PlayerPrefs.GetInt("Atk") - 5);
                    break;
                case 39:
                    // Sets EnemyHp to 20 rather than adding, so EnemyHp 30 drops to 20.
                    if (PlayerPrefs.GetInt("EnemyAtk") == 0)
                        PlayerPrefs.SetInt("EnemyHp", 20);
                    break;
                case 40:
                    // Lowers the player's Hp directly and leaves Shield unchanged.
                    PlayerPrefs.SetInt("Hp", PlayerPrefs.GetInt("Hp") - 4);
                    break;
                
                default:
                    // Reached by any card number outside 0 to 40.
                    Debug.LogError("Invalid card number.");
                    break;
            }
        }
    }
}
