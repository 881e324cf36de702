// The game's scenes, built in code from the objects the scripts look up by name or take through their fields,
// at the coordinates the scripts use. Sprites are blank placeholders named after what they show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
    public static void Register()
    {
        // Each name becomes a key that LoadScene accepts; a name that is not registered only
        // prints a line and loads nothing.
        Add("MainMenu", MainMenu);
        Add("Selection", Selection);
        Add("Food1", Food1);
        Add("Food2", Food2);
        Add("Food3", Food3);
        Add("Food4", Food4);
        Add("Food5", Food5);
        Add("Food6", Food6);
    }

    /// <summary>
    /// Wraps each builder so that every load first prints "scene NAME"; adding a name twice keeps
    /// the last builder.
    /// </summary>
    static void Add(string name, Action build) => Engine.Scenes[name] = () =>
    {
        Console.WriteLine("scene " + name);
        build();
    };

    /// <summary>
    /// The parent is set before the position, so x and y are local to the parent, or world
    /// coordinates when it is null.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// Every sprite is a fresh placeholder named after its object. Shown only enables the renderer,
    /// so a hidden piece stays active, findable and able to collide.
    /// </summary>
    static GameObject Art(string name, float x = 0, float y = 0, GameObject parent = null, bool shown = true, float alpha = 1)
    {
        var o = Obj(name, x, y, parent);
        var r = o.AddComponent<SpriteRenderer>();
        r.sprite = new Sprite { name = name };
        r.enabled = shown;
        r.color = new Color(1, 1, 1, alpha);
        return o;
    }

    // A tk2d button that sends message with number to target (itself when target is null).
    static GameObject Button(string name, GameObject target, string message, int number = 0, float x = 0, float y = 0, GameObject parent = null, bool on = true)
    {
        // Built on Art, so each button is also a shown sprite. The number is stored as
        // ObjectNumber, and on becomes the button's enabled flag.
        var o = Art(name, x, y, parent);
        var b = o.AddComponent<tk2dButton>();
        b.targetObject = target ?? o;
        b.messageName = message;
        b.ObjectNumber = number;
        b.enabled = on;
        return o;
    }

    /// <summary>
    /// Returns the same object, so calls nest: Box(Box(o, ...), ...) puts two colliders on one
    /// object. Width and height are in local units, and depth is always 1.
    /// </summary>
    static GameObject Box(GameObject o, string tag, float width = 1, float height = 1, bool on = true)
    {
        o.tag = tag;
        var c = o.AddComponent<BoxCollider>();
        c.size = new Vector3(width, height, 1);
        c.enabled = on;
        return o;
    }

    static T With<T>(this GameObject o, bool on = true) where T : Behaviour, new()
    {
        var c = o.AddComponent<T>();
        c.enabled = on;
        return c;
    }

    static void Sounds(params string[] names)
    {
        // Each name gives its own object, at the origin, with a bare AudioSource.
        foreach (var name in names) Obj(name).AddComponent<AudioSource>();
    }

    static GameObject Particles(string name, GameObject parent = null)
    {
        var o = Obj(name, 0, 0, parent);
        o.AddComponent<ParticleSystem>();
        return o;
    }

    // Placeholders named NAME and their number, from first on.
    static Sprite[] Sprites(string name, int count, int first = 0) => Enumerable.Range(first, count).Select(i => new Sprite { name = name + i }).ToArray();

    // One for each of the eight characters, at their numbers 1 to 8.
    static T[] Chars<T>(Func<int, T> make) where T : class => Enumerable.Range(0, 9).Select(i => i == 0 ? null : make(i)).ToArray();

    static void Score(float x, float y)
    {
        // The coin template sits 1000 below the score, out of view. The score's own transform
        // serves both as the bar and as where coins start.
        var holder = Obj("Score", x, y);
        holder.AddComponent<tk2dTextMesh>();
        var score = holder.AddComponent<ScoreHandling>();
        score._refPrefab = Art("coin", x, y - 1000);
        score._ScoreBar = holder.transform;
        score._ParentObj = Obj("flyingcoins");
        score.Generate_Pos = holder.transform;
        Sounds("coins");
    }

    static void MainMenu()
    {
        var game = Obj("MainMenu");
        var menu = game.AddComponent<MainMenu>();
        // Settings sends number 1. The Sound, Music and Rate buttons start disabled on the same
        // spot as Settings, each sending its own name as the message.
        menu.SettingBtn = Button("Settings", game, "SettingsAnim", 1, 6.023f, 3.231f);
        menu.SettingAllBtn = new[] { "Sound", "Music", "Rate" }.Select(n => Button(n, game, n, 0, 6.023f, 3.231f, null, false)).ToArray();
        Button("Play", game, "Play");
    }

    // Selection is laid out in pixels: character n stands at x = 1000 n on the scrolling content.
    static void Selection()
    {
        var game = Obj("LevelSelection");
        var level = game.AddComponent<LevelSelection>();
        // The hierarchy is Scroll View, then Viewport, then Content; moving Content moves every
        // character, bubble, food and dust with it.
        var view = Obj("Scroll View");
        view.AddComponent<ScrollRect>();
        var content = Obj("Content", 0, 0, Obj("Viewport", 0, 0, view));
        level._ContentParent = content.transform;
        // Index 0 of every Chars array is null, so char3 is AllCharParent[3] at x = 3000.
        level.AllCharParent = Chars(i => Button("char" + i, game, "CharAnimHandling", i, 1000 * i, 0, content));
        // Skip(1) passes over the null slot; each head is 120 above a body inside its character.
        foreach (var c in level.AllCharParent.Skip(1)) Art("head" + c.name, 0, 120, Art("body" + c.name, 0, 0, c));
        level.EatingAnim = Chars(i => Obj("eat" + i, 0, 0, level.AllCharParent[i]));
        foreach (var a in level.EatingAnim.Skip(1)) a.With<Animator>(false);
        // Bubbles 1 to 6 send LoadLevel; bubble 7 sends ExtraLevel1 and bubble 8 sends
        // ExtraLevel2, since 7 - 6 = 1.
        level.ThinkingBubble = Chars(i => Button("bubble" + i, game, i < 7 ? "LoadLevel" : "ExtraLevel" + (i - 6), i, 1000 * i, 300, content));
        level.EatingFood = Chars(i => Art("food" + i, 1000 * i, 150, content));
        // Each food gets a top and a back layer, and then the food is deactivated, which hides
        // them too.
        foreach (var f in level.EatingFood.Skip(1))
        {
            Art(f.name + "top", 0, 0, f);
            Art(f.name + "back", 0, 0, f);
            f.SetActive(false);
        }
        // Dust starts invisible at alpha 0, with a 200 by 100 box tagged "dust" that is switched
        // off.
        level.TableDust = Chars(i => Box(Art("dust" + i, 1000 * i, 150, content, true, 0), "dust", 200, 100, false));
        level.FoodDeliveryPos = Chars(i => Obj("deliver" + i, 1000 * i, 150, content).transform);
        // Scroll marks are not on Content and lie at the negative of each character's x: scroll3
        // is at -3000 for char3 at 3000.
        level._ScrollPosition = Chars(i => Obj("scroll" + i, -1000 * i).transform);
        level.CupFront = Sprites("cupfront", 7);
        level.CupBack = Sprites("cupback", 7);
        level.GlassShake = Sprites("glassshake", 6);
        level.Meat = Sprites("cookedmeat", 8);
        level.PastaLayer = Sprites("pastaketchup", 8);
        level.Tray = Button("Tray", game, "OnClickTray", 0, 0, -600);
        level.FoodPlate = Art("FoodPlate", 0, -600);
        level.FoodPlate.transform.localScale = new Vector3(30, 30, 1);
        level.DustCleaner = Box(Art("DustCleaner", 927.3f, 250.7f), "Untagged", 100, 100, false);
        // The world position is set again to give the cleaner its depth, z = -89.76757.
        level.DustCleaner.transform.position = new Vector3(927.3f, 250.7f, -89.76757f);
        level.DustCleaner.AddComponent<DustTriger>();
        Particles("dustpar");
        Particles("taskcomplt");
        Sounds("jump", "foodeat", "ha1", "ha2", "ha3", "skratch");

        // The extra characters 7 and 8 are locked until bought with coins.
        level.AdsObj = new GameObject[2];
        // Index i stands for character i + 7: lock7 sits on bubble7 at the bubble's own position,
        // so a tap there reaches the lock. These buttons send i, 0 or 1, not 7 or 8. Each lock's
        // name is also its PlayerPrefs key in WatchAdsPopHandle.
        for (int i = 0; i < 2; i++)
        {
            level.AdsObj[i] = Button("lock" + (i + 7), game, "ScorePopOpen", i, 0, 0, level.ThinkingBubble[i + 7]);
            level.AdsObj[i].AddComponent<WatchAdsPopHandle>();
            Button("ads" + (i + 7), game, "WatchAdsPopOpen", i, 80, 0, level.AdsObj[i]);
        }
        level.ScorePopUp = Obj("ScorePopUp");
        // Its target is null, so CheckScore goes to the unlock button itself, which carries
        // ScoreLocking with 30 as the price.
        Button("unlock", null, "CheckScore", 0, 0, -100, level.ScorePopUp).AddComponent<ScoreLocking>().ScoreForLock = 30;
        Button("scoreclose", game, "ScorePopClose", 0, 200, 200, level.ScorePopUp);
        // Both pop-ups are built with their buttons and then deactivated.
        level.ScorePopUp.SetActive(false);
        level.WatchAdsPop = Obj("WatchAdsPop");
        Button("adsclose", game, "WatchAdsPopClose", 0, 200, 200, level.WatchAdsPop);
        level.WatchAdsPop.SetActive(false);
        Button("getcoins", game, "WatchAdsPopOpenForCoin", 0, -500, 450);
        Score(-600, 450);
        var toast = Obj("Toast", 0, -400);
        toast.AddComponent<tk2dTextMesh>();
        toast.AddComponent<ToastMessage>();
        Button("Back", game, "Back", 0, -800, 450);

        // The frog and the clock have no target, so their messages go to themselves, each carrying
        // the script that moves it.
        var frog = Button("frog", null, "JumpingEffect", 0, 1500, -250, content);
        frog.AddComponent<JumpEffect>().ObjJump = frog;
        var clock = Button("clock", null, "RotatingEffect", 0, 2500, 350, content);
        clock.AddComponent<RotateEffect>().ObjRotate = clock;
        // The aquarium script is on its own object, while the fish it moves live on Content at x =
        // 3175.
        var fish = Obj("aquarium").AddComponent<FishEffect>();
        fish.FishParent = Obj("fish", 3175, -155.3f, content);
        fish.ObjFish1 = Art("fish1", 0, 0, fish.FishParent);
        fish.ObjFish2 = Art("fish2", 0, 0, fish.FishParent);
    }
}
