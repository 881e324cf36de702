// The start: does Unity's part for the game and no more. It registers the scenes built in code (Scenes),
// loads MainMenu, and takes the player's taps and drags as commands, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;) Command(line);
    }

    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    // click NAME, drag NAME ONTO, wait SECONDS, look NAME.
    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            Engine.Run(seconds);
        else if (words[0] == "look" && words.Length == 2)
            Console.WriteLine(Look(Engine.Objects.FirstOrDefault(o => o.name == words[1])) ?? "no " + words[1]);
        else if (words[0] == "click" && words.Length == 2)
            Tap(GameObject.Find(words[1]) ?? NotThere(words[1]));
        else if (words[0] == "drag" && words.Length == 3)
            Drag(GameObject.Find(words[1]) ?? NotThere(words[1]), GameObject.Find(words[2]) ?? NotThere(words[2]));
        else
            Console.WriteLine("commands: click NAME, drag NAME ONTO, wait SECONDS, look NAME");
    }

    static GameObject NotThere(string name)
    {
        Console.WriteLine("no " + name);
        return null;
    }

    // What a finger on the object does: it is let go there, on the button covering the object if one does (a lock).
    static void Tap(GameObject thing)
    {
        if (thing == null) return;
        var cover = Enumerable.Range(0, thing.transform.childCount).Select(i => thing.transform.GetChild(i).gameObject)
            .FirstOrDefault(c => c.activeInHierarchy && c.GetComponent<tk2dButton>() != null && c.transform.position.Equals(thing.transform.position));
        (cover ?? thing).SendMessage("OnMouseUp");
        Engine.Frame();
    }

    // Presses on the object, moves the pointer over ten frames to the other's position and lets go.
    static void Drag(GameObject thing, GameObject onto)
    {
        if (thing == null || onto == null) return;
        Vector3 from = thing.transform.position, to = onto.transform.position;
        Input.mousePosition = from;
        thing.SendMessage("OnMouseDown");
        Engine.Frame();
        for (int i = 1; i <= 10; i++)
        {
            Input.mousePosition = from + (to - from) * (i / 10f);
            thing.SendMessage("OnMouseDrag");
            Engine.Frame();
        }
        thing.SendMessage("OnMouseUp");
        Engine.Frame();
    }

    static string Look(GameObject o)
    {
        if (o == null) return null;
        var line = $"{o.name}: {(o.activeInHierarchy ? "active" : "inactive")} at {o.transform.position} scale {o.transform.localScale}";
        var sprite = o.GetComponent<SpriteRenderer>();
        if (sprite != null)
            line += string.Format(CultureInfo.InvariantCulture, ", sprite {0} {1} alpha {2:0.##}", sprite.sprite?.name ?? "none", sprite.enabled ? "shown" : "hidden", sprite.color.a);
        var text = o.GetComponent<tk2dTextMesh>();
        if (text != null) line += $", text \"{text.text}\"";
        var button = o.GetComponent<tk2dButton>();
        if (button != null) line += ", button " + (button.enabled ? "on" : "off");
        var sound = o.GetComponent<AudioSource>();
        if (sound != null) line += ", sound " + (sound.isPlaying ? "playing" : "stopped");
        var particles = o.GetComponent<ParticleSystem>();
        if (particles != null) line += ", particles " + (particles.isPlaying ? "playing" : "stopped");
        var animator = o.GetComponent<Animator>();
        if (animator != null) line += ", animation " + (animator.enabled ? "playing" : "stopped");
        return line;
    }
}
