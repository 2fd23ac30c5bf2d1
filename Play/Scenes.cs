/*
 * Builds each scene of the game from code: Register files one builder per scene name, and the
 * engine runs a builder after dropping the old scene's objects, then calls Awake on what it made.
 * Each builder creates objects under the names the scripts and tests look up, then wires script
 * fields by hand. Creation order matters, since Find, Click and Describe all walk objects in that
 * order.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, each the plainest list of the objects its scripts look up by name or hold in a
/// field. Sprites are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Forty sprites named c0 to c39, shared by every scene that takes the array; a card's number
    /// is its index, so tests read it back from the sprite name.
    /// </summary>
    static readonly Sprite[] CardSprites = Enumerable.Range(0, 40).Select(i => new Sprite { name = "c" + i }).ToArray();
    static readonly Sprite CardBack = new Sprite { name = "CardBack" };

    /// <summary>
    /// Assigning by key rather than Add lets Start call this again without a duplicate-key error.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["MenuScene"] = MenuScene;
        Engine.scenes["CollectionScene"] = CollectionScene;
        Engine.scenes["ShopScene"] = ShopScene;
        Engine.scenes["BattleMenuScene"] = BattleMenuScene;
        Engine.scenes["BattleScene"] = BattleScene;
        Engine.scenes["EndGameScene"] = EndGameScene;
        Engine.scenes["SamplesScene"] = SamplesScene;
    }

    static void MenuScene()
    {
        MainCamera();
        Text("Gold", "");
        GameObject music = new GameObject("AudioManager");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>();
        GameObject canvas = new GameObject("Canvas");
        Menu menu = canvas.AddComponent<Menu>();
        // Panels start inactive, so Find misses them and Describe skips them until a script
        // activates them.
        menu.Guide = Panel("Guide");
        menu.ResetMenu = Panel("ResetMenu");
        canvas.AddComponent<SceneChanger>();
        InputHandler code = canvas.AddComponent<InputHandler>();
        code.EnterCode = Panel("EnterCode");
        code.CorrectCode = Panel("CorrectCode");
        code.inputField = new GameObject("CodeInput").AddComponent<TMP_InputField>();
        code.CodeEnteredTxt = Text("CodeEnteredTxt", "Code entered");
        // The label stays enabled but its object is inactive, the same hidden state as the panels.
        code.CodeEnteredTxt.gameObject.SetActive(false);
    }

    static void CollectionScene()
    {
        MainCamera();
        for (int i = 0; i < 40; i++)
        {
            // Each card starts grey with the text Locked, which Describe prints as "[c0
            // 128,128,128,255]".
            Image("c" + i, CardSprites[i]).color = new Color32(128, 128, 128, 255);
            Text("ct" + i, "Locked");
        }
        // A disabled image keeps its object active, so Find still reaches it, while Show returns
        // null for it and Describe leaves it out.
        Image("UseCard", null, false);
        Text("UseCardTxt", "Use", false);
        Image("CardsUsedError", null, false);
        Text("CardsUsedErrorTxt", "Use 7 to 10 cards", false);
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<CardsImage>();
        canvas.AddComponent<SceneChanger>();
    }

    static void ShopScene()
    {
        MainCamera();
        Text("Gold", "");
        Image("NewCard", null, false);
        GameObject canvas = new GameObject("Canvas");
        // The shop gets the same array, so its sprites carry the same cN names.
        canvas.AddComponent<Shop>().cardSprites = CardSprites;
        canvas.AddComponent<SceneChanger>();
    }

    static void BattleMenuScene()
    {
        MainCamera();
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<BattleMenu>();
        canvas.AddComponent<SceneChanger>();
    }

    static void BattleScene()
    {
        MainCamera();
        // destroy holds the player's field slots at 0 to 2 and the enemy's at 3 to 5: i = 1 fills
        // destroy[0] with FieldHand1 and destroy[3] with BotField1.
        Animator[] hand = new Animator[3], enemyHand = new Animator[3], destroy = new Animator[6];
        for (int i = 1; i <= 3; i++)
        {
            hand[i - 1] = Animated(Image("Hand" + i, null));
            enemyHand[i - 1] = Animated(Image("BotHand" + i, CardBack));
            destroy[i - 1] = Animated(Image("FieldHand" + i, CardBack, false));
            destroy[i + 2] = Animated(Image("BotField" + i, CardBack, false));
            Image("GoToField" + i, null, false);
            Text("GoToField" + i + "Txt", "Field " + i, false);
            Image("DestroyCard" + i, null, false);
            Text("DestroyCard" + i + "Txt", "Destroy " + i, false);
        }
        // FieldHand0 sits outside the loop and gets no Animator; it is where a used ability card's
        // sprite appears.
        Image("FieldHand0", CardBack, false);
        Image("UseAbility", null, false);
        Text("UseAbilityTxt", "Use Ability", false);
        Image("DestroyCardBackground", null, false);
        Text("DestroyCardTxt", "Destroy a card", false);
        Animator turn = Animated(Image("Turn", null));
        Text("TurnTxt", "");
        Animator heart = Animated(Image("Heart", null, false));
        Animator shield = Animated(Image("Shield", null, false));
        Text("EnemyName", "");
        foreach (string side in new[] { "Player", "Enemy" })
            foreach (string stat in new[] { "Hp", "Atk", "Shield", "Kp" }) Text(side + stat, "");
        Battle battle = new GameObject("Canvas").AddComponent<Battle>();
        battle.cardSprites = CardSprites;
        battle.CardBack = CardBack;
        battle.Heart = heart;
        battle.Shield = shield;
        battle.TurnAnim = turn;
        battle.CardAnim = hand;
        battle.EnemyCardAnim = enemyHand;
        battle.DestroyAnim = destroy;
    }

    static void EndGameScene()
    {
        MainCamera();
        Text("GameEndTxt", "");
        Text("AddGold", "");
        new GameObject("Canvas").AddComponent<EndGame>();
    }

    /// <summary>The two TextMesh Pro samples: the input validators and the dropdown readout.</summary>
    static void SamplesScene()
    {
        MainCamera();
        new GameObject("DigitInput").AddComponent<TMP_InputField>().inputValidator = new TMP_DigitValidator();
        new GameObject("PhoneInput").AddComponent<TMP_InputField>().inputValidator = new TMP_PhoneNumberValidator();
        TMP_Dropdown plain = new GameObject("Dropdown").AddComponent<TMP_Dropdown>();
        TMP_Dropdown placeholder = new GameObject("DropdownWithPlaceholder").AddComponent<TMP_Dropdown>();
        // -1 leaves this dropdown on its placeholder, and Describe prints "picked -1".
        placeholder.value = -1;
        DropdownSample sample = new GameObject("Canvas").AddComponent<DropdownSample>();
        // Serialize finds the private field by name, so a misspelt name makes GetField return null
        // and SetValue throw.
        Serialize(sample, "text", Text("Text", ""));
        Serialize(sample, "dropdownWithoutPlaceholder", plain);
        Serialize(sample, "dropdownWithPlaceholder", placeholder);
    }

    static void MainCamera()
    {
        // Every scene builds one camera, which Describe prints with its default full rect (0, 0,
        // 1, 1).
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraScalerComponent>();
    }

    static GameObject Panel(string name)
    {
        // A panel holds only its RectTransform, so once active Describe prints just its name.
        GameObject panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    static TextMeshProUGUI Text(string name, string text, bool enabled = true)
    {
        // Returns the label so the caller can hide it or wire it into a script.
        TextMeshProUGUI label = new GameObject(name).AddComponent<TextMeshProUGUI>();
        label.text = text;
        label.enabled = enabled;
        return label;
    }

    static Image Image(string name, Sprite sprite, bool enabled = true)
    {
        Image image = new GameObject(name).AddComponent<Image>();
        // A null sprite shows as "blank" in Describe.
        image.sprite = sprite;
        image.enabled = enabled;
        return image;
    }

    static Animator Animated(Image image)
    {
        Animator animator = image.gameObject.AddComponent<Animator>();
        // Disabled, the animator still records the state Play is given, which is all it does;
        // Describe prints nothing for it.
        animator.enabled = false;
        return animator;
    }

    /// <summary>Sets a [SerializeField] field, as Unity's scene loader does.</summary>
    static void Serialize(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
