using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static and shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the Play host does and reads what it shows.</summary>
static class Game
{
    /// <summary>A new player: no saved prefs, no objects left from another test, the default screen.</summary>
    public static void New()
    {
        PlayerPrefs.DeleteAll();
        foreach (GameObject gameObject in Engine.Objects.ToList()) Object.Destroy(gameObject);
        Engine.Frame();
        Screen.width = 1920;
        Screen.height = 1080;
    }

    /// <summary>Owns and uses the cards with these keys, and has passed the first run.</summary>
    public static void Deck(params int[] keys)
    {
        foreach (int key in keys)
        {
            PlayerPrefs.SetInt("c" + key, 1);
            PlayerPrefs.SetInt("c" + key + "u", 1);
        }
        PlayerPrefs.SetInt("CardsUsed", keys.Length);
        PlayerPrefs.SetInt("AddCardsExecuted", 1);
    }

    /// <summary>A typed command and the player's one-second pause after it.</summary>
    public static void Click(string command)
    {
        Program.Command(command);
        Engine.Play(1);
    }

    public static int Pref(string key) => PlayerPrefs.GetInt(key);
    public static string Text(string name) => GameObject.Find(name).GetComponent<TMP_Text>().text;
    public static string Sprite(string name) => GameObject.Find(name).GetComponent<Image>().sprite.name;
    public static Color32 Colour(string name) => GameObject.Find(name).GetComponent<Image>().color;

    /// <summary>Active, with its image or text enabled; a bare panel shows whenever it is active.</summary>
    public static bool Shown(string name)
    {
        GameObject found = GameObject.Find(name);
        return found != null && (found.GetComponent<Image>()?.enabled ?? found.GetComponent<TMP_Text>()?.enabled ?? true);
    }
}
