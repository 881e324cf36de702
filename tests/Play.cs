/*
 * Starts the game and sends commands through Program. It also reads objects back by name, along
 * with the current scene and the saved score.
 */
using System.Linq;
using UnityEngine;

// Plays the example the way a player does: through its command method, from a fresh start.
static class Play
{
    public static void Start(params string[] commands)
    {
        // ActiveChars is set to 0 before each start. Tests that need a character set it after
        // Start returns.
        GameManager.Instance.ActiveChars = 0;
        Program.Start();
        Do(commands);
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Program.Command(command);
    }

    /// <summary>
    /// Searches Engine.Objects, so it also finds inactive objects. First throws if no object has
    /// the name, and the first match wins when names repeat.
    /// </summary>
    public static GameObject Get(string name) => Engine.Objects.First(o => o.name == name);

    public static T Of<T>(string name) where T : class => Get(name).GetComponent<T>();

    public static bool On(string button) => Of<tk2dButton>(button).enabled;

    public static string Sprite(string name) => Of<SpriteRenderer>(name).sprite.name;

    public static Vector3 At(string name) => Get(name).transform.position;

    public static string Scene => Application.loadedLevelName;

    public static int Score => PlayerPrefs.GetInt("TotalScore");
}
