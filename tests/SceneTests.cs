/*
 * Drives each scene through the Game helpers and checks what the player would see and what ends up
 * in PlayerPrefs. Each test calls New() first, which wipes prefs and leftover objects and resets
 * the screen to 1920 by 1080. It then seeds prefs, starts a scene with Program.Start and sends
 * commands through Click, which plays one second after each command. Assertions read pref
 * integers, text, sprite names, image colours, visibility and Engine.sceneName. The engine state
 * is static, so these tests depend on the assembly attribute that stops them running in parallel.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class SceneTests
{
    /// <summary>
    /// Looks the AudioManager up by name on every call, so tests can compare the instance before
    /// and after scene loads.
    /// </summary>
    static AudioSource Music() => GameObject.Find("AudioManager").GetComponent<AudioSource>();

    [Fact]
    public void MenuFirstRunGoldSoundPanelsAndReset()
    {
        New();
        Program.Start("MenuScene");
        // With empty prefs, starting the menu is expected to grant keys 0 through 6 and mark each
        // one used.
        Assert.All(Enumerable.Range(0, 7), key => Assert.Equal((1, 1), (Pref("c" + key), Pref("c" + key + "u"))));
        Assert.Equal((0, 7), (Pref("c7"), Pref("CardsUsed")));
        Assert.Equal("0G", Text("Gold"));
        Assert.True(Music().isPlaying);
        Click("Menu.PlusGold");
        Assert.Equal("1G", Text("Gold"));
        Click("Menu.Sound");
        Assert.False(Music().isPlaying);
        Click("Menu.Sound");
        Assert.True(Music().isPlaying);
        Assert.True(Shown("Guide"));
        Click("Menu.ToggleGuide");
        Assert.False(Shown("Guide"));
        Click("Menu.ToggleGuide");
        Assert.True(Shown("Guide"));
        Click("Menu.ToggleReset");
        Assert.True(Shown("ResetMenu"));
        Click("Menu.ToggleReset");
        Assert.False(Shown("ResetMenu"));
        // c9 is set by hand so the reset can be seen clearing prefs beyond the starter cards,
        // while CardsUsed goes back to seven.
        PlayerPrefs.SetInt("c9", 1);
        Click("Menu.Reset");
        Assert.Equal(("0G", 0, 7, false), (Text("Gold"), Pref("c9"), Pref("CardsUsed"), Shown("Guide")));
    }

    [Fact]
    public void MenuSendsADeckOutsideSevenToTenToTheCollection()
    {
        // 6 and 11 sit one step outside the accepted 7 to 10 range on each side. Deck() with no
        // keys sets AddCardsExecuted, so the seeded CardsUsed value is the one the menu sees.
        foreach (int used in new[] { 6, 11 })
        {
            New();
            Deck();
            PlayerPrefs.SetInt("CardsUsed", used);
            Program.Start("MenuScene");
            Assert.Equal("CollectionScene", Engine.sceneName);
        }
    }

    [Fact]
    public void SceneChangerChecksTheDeckExceptOnTheWayToTheCollection()
    {
        New();
        // Six used cards is one short of seven, so leaving for the menu is refused and the shop
        // stays loaded. The collection route is allowed without the check.
        Deck(0, 1, 2, 3, 4, 5);
        Program.Start("ShopScene");
        Click("SceneChanger.ChangeScene MenuScene");
        Assert.Equal("ShopScene", Engine.sceneName);
        Click("SceneChanger.ChangeSceneCollection CollectionScene");
        Assert.Equal("CollectionScene", Engine.sceneName);
        Click("SceneChanger.ChangeScene BattleMenuScene");
        Assert.Equal("CollectionScene", Engine.sceneName);
        Assert.True(Shown("CardsUsedError") && Shown("CardsUsedErrorTxt"));
        Click("CardsImage.CloseError");
        Assert.False(Shown("CardsUsedError") || Shown("CardsUsedErrorTxt"));
        // After c6 is enlarged and used, the same change to the battle menu goes through.
        Click("CardsImage.SizeUp c6");
        Click("CardsImage.UseCard");
        Click("SceneChanger.ChangeScene BattleMenuScene");
        Assert.Equal("BattleMenuScene", Engine.sceneName);
    }

    [Fact]
    public void CollectionColoursCardsAndTogglesThemInTheDeck()
    {
        New();
        Deck(0, 1, 2, 3, 4, 5, 6);
        PlayerPrefs.SetInt("c7", 1);
        Program.Start("CollectionScene");
        // The expected tints are light green for a used card, white for an owned but unused one
        // and grey for an unowned one. The ct overlay shows only on the unowned key.
        Assert.Equal(new Color32(210, 255, 210, 255), Colour("c0"));
        Assert.Equal(new Color32(255, 255, 255, 255), Colour("c7"));
        Assert.Equal(new Color32(128, 128, 128, 255), Colour("c8"));
        Assert.False(Shown("ct7"));
        Assert.True(Shown("ct8"));
        // Enlarging an unowned card offers no UseCard button. A second SizeUp on the same card
        // closes it, as the last step of the test confirms for c7.
        Click("CardsImage.SizeUp c8");
        Assert.False(Shown("UseCard"));
        Click("CardsImage.SizeUp c8");
        Click("CardsImage.SizeUp c7");
        Assert.True(Shown("UseCard") && Shown("UseCardTxt"));
        // UseCard toggles. The first use sets c7u and raises CardsUsed from 7 to 8, and the second
        // use undoes both.
        Click("CardsImage.UseCard");
        Assert.Equal((1, 8), (Pref("c7u"), Pref("CardsUsed")));
        Assert.Equal(new Color32(210, 255, 210, 255), Colour("c7"));
        Click("CardsImage.UseCard");
        Assert.Equal((0, 7), (Pref("c7u"), Pref("CardsUsed")));
        Assert.Equal(new Color32(255, 255, 255, 255), Colour("c7"));
        Click("CardsImage.SizeUp c7");
        Assert.False(Shown("UseCard"));
    }

    [Theory]
    [InlineData(1, 100, 0, 14)]
    [InlineData(2, 300, 8, 29)]
    [InlineData(3, 500, 26, 39)]
    public void ShopPackTakesItsPriceGrantsFromItsRangeAndRefundsDuplicates(int pack, int price, int lowest, int highest)
    {
        New();
        PlayerPrefs.SetInt("gold", price);
        Program.Start("ShopScene");
        Click("Shop.Buy " + pack);
        int card = Assert.Single(Enumerable.Range(0, 40), key => Pref("c" + key) == 1);
        Assert.InRange(card, lowest, highest);
        Assert.Equal("c" + card, Sprite("NewCard"));
        Assert.Equal("0G", Text("Gold"));
        // A second purchase with 0 gold must change nothing: one owned card and 0 gold.
        Click("Shop.Buy " + pack);
        Assert.Single(Enumerable.Range(0, 40), key => Pref("c" + key) == 1);
        Assert.Equal(0, Pref("gold"));
        // With all 40 keys owned, every draw is a duplicate, and half the price comes back. For
        // example, 300 paid leaves 150G.
        for (int key = 0; key < 40; key++) PlayerPrefs.SetInt("c" + key, 1);
        PlayerPrefs.SetInt("gold", price);
        Click("Shop.Buy " + pack);
        Assert.Equal(price / 2 + "G", Text("Gold"));
    }

    [Fact]
    public void EndScreenPaysAWinByDifficultyAndAFlatLossThenGoesToTheMenu()
    {
        New();
        Deck(0, 1, 2, 3, 4, 5, 6);
        // Difficulty 3 with Hp 5 counts as a win paying 300G. The rerun with Hp 0 is a loss paying
        // a flat 20G, so the total is 320.
        PlayerPrefs.SetInt("Difficulty", 3);
        PlayerPrefs.SetInt("Hp", 5);
        Program.Start("EndGameScene");
        Assert.Equal(("You win!", "+300G", 300), (Text("GameEndTxt"), Text("AddGold"), Pref("gold")));
        PlayerPrefs.SetInt("Hp", 0);
        PlayerPrefs.SetInt("EnemyHp", 4);
        Program.Start("EndGameScene");
        Assert.Equal(("You lose!", "+20G", 320), (Text("GameEndTxt"), Text("AddGold"), Pref("gold")));
        Click("EndGame.GoToMenu");
        Assert.Equal("MenuScene", Engine.sceneName);
        Assert.Equal("320G", Text("Gold"));
    }

    [Fact]
    public void SecretCodeUnlocksItsCardsOnlyWhenTypedExactly()
    {
        New();
        Program.Start("MenuScene");
        Click("InputHandler.ToggleCode");
        Assert.True(Shown("EnterCode"));
        // This entry differs from the accepted code only in the case of its first letter, and it
        // must unlock nothing.
        Click("type CodeInput galsuc1");
        Assert.Equal(0, Pref("c22"));
        Assert.False(Shown("CorrectCode"));
        Click("SceneChanger.ChangeScene MenuScene");
        Click("type CodeInput Galsuc1");
        int[] unlocked = { 22, 23, 24, 25, 30, 31, 32, 33 };
        // Range(7, 33) covers keys 7 through 39, and only the eight listed keys may become owned.
        // Starter keys 0 to 6 are not checked here.
        Assert.All(Enumerable.Range(7, 33), key => Assert.Equal(unlocked.Contains(key) ? 1 : 0, Pref("c" + key)));
        Assert.True(Shown("CorrectCode") && Shown("CodeEnteredTxt"));
        Assert.False(Shown("CodeInput"));
        Click("InputHandler.CloseCorrectCode");
        Assert.False(Shown("CorrectCode"));
        // After the reload, the entered-code note still shows and the input stays hidden, so the
        // unlock persists. Two toggles then open and close the code panel.
        Click("SceneChanger.ChangeScene MenuScene");
        Assert.True(Shown("CodeEnteredTxt"));
        Assert.False(Shown("CodeInput"));
        Click("InputHandler.ToggleCode");
        Click("InputHandler.ToggleCode");
        Assert.False(Shown("EnterCode"));
    }

    [Fact]
    public void MusicSurvivesSceneLoadsWithoutDoubling()
    {
        New();
        Program.Start("MenuScene");
        AudioSource music = Music();
        Click("SceneChanger.ChangeScene ShopScene");
        Assert.Same(music, Music());
        Assert.True(music.isPlaying);
        Click("SceneChanger.ChangeScene MenuScene");
        // Returning to the menu must leave exactly one AudioManager, still the original instance.
        Assert.Single(Engine.Objects, gameObject => gameObject.name == "AudioManager");
        Assert.Same(music, Music());
    }

    [Theory]
    [InlineData(1024, 768, 0, 0.125, 1, 0.75)]
    [InlineData(2520, 1080, 0.119, 0, 0.762, 1)]
    public void CameraKeepsSixteenByNineWithBars(int width, int height, double x, double y, double rectWidth, double rectHeight)
    {
        New();
        Screen.width = width;
        Screen.height = height;
        Program.Start("BattleMenuScene");
        Rect rect = GameObject.Find("Main Camera").GetComponent<Camera>().rect;
        Assert.Equal(x, rect.x, 3);
        Assert.Equal(y, rect.y, 3);
        Assert.Equal(rectWidth, rect.width, 3);
        Assert.Equal(rectHeight, rect.height, 3);
    }

    [Fact]
    public void SamplesValidateInputAndReadTheDropdowns()
    {
        New();
        Program.Start("SamplesScene");
        // DigitInput keeps only digits, so "a1b2-3" becomes "123". PhoneInput drops the letter and
        // formats the ten digits as a phone number.
        Click("type DigitInput a1b2-3");
        Assert.Equal("123", GameObject.Find("DigitInput").GetComponent<TMPro.TMP_InputField>().text);
        Click("type PhoneInput 55x51234567");
        Assert.Equal("(555) 123-4567", GameObject.Find("PhoneInput").GetComponent<TMPro.TMP_InputField>().text);
        // With no selection the button reports an error. After indices 1 and 2 are picked, it
        // lists both values.
        Click("DropdownSample.OnButtonClick");
        Assert.Equal("Error: Please make a selection", Text("Text"));
        Click("pick Dropdown 1");
        Click("pick DropdownWithPlaceholder 2");
        Click("DropdownSample.OnButtonClick");
        Assert.Equal("Selected values:\n1 - 2", Text("Text"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        New();
        // Run reads commands from the reader. If anything ran after Quit, PlusGold would have
        // raised gold above 0.
        Program.Run(new string[0], new StringReader("Menu.Quit\nMenu.PlusGold\n"), TextWriter.Null);
        Assert.Equal(0, Pref("gold"));
    }
}
