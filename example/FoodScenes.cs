// The six cooking scenes, laid out in world units around the middle of the screen. What the player drags
// has a box collider, and so has what it is dropped onto; things come in from off the screen.
using UnityEngine;

static partial class Scenes
{
    // The objects all six scenes share: sounds, particles, the bell, next, the score and Back.
    static T Food<T>() where T : MonoBehaviour, new()
    {
        // The object is named after the script type, so Food<Food1> makes an object called Food1,
        // and that object is the target of the bell, next and Back buttons built below. The script
        // is added only after all the shared objects exist.
        var game = Obj(typeof(T).Name);
        Sounds("item", "show", "hide", "task4", "task5");
        // Gives sound objects random1 to random14 and, on the next line, v1 to v10, each a bare
        // object with an AudioSource at the origin.
        for (int i = 1; i <= 14; i++) Sounds("random" + i);
        for (int i = 1; i <= 10; i++) Sounds("v" + i);
        Particles("taskcomplt");
        Particles("sceneend");
        Particles("subpar");
        // The bell sits at y = 8, above the middle, and next far right at x = 13; both send number
        // 0 to the scene's script.
        Button("BellParent", game, "endscene", 0, 0, 8);
        Button("next", game, "OnClickNext", 0, 13, -1.14f);
        Obj("mid");
        // The score and Back share the top left row at y = 4.2.
        Score(-7, 4.2f);
        Button("Back", game, "Back", 0, -8, 4.2f);
        return game.AddComponent<T>();
    }

    // A row of buttons NAME1 to NAMEn sending message with their number, off and shrunk until the script brings them.
    static GameObject Grid(string name, int count, GameObject target, string message, string row = "Grid", float y = -5)
    {
        // Buttons are children of the row, so their x is relative to it and the row's y places
        // them all. Each button is also disabled and, below, set to zero scale.
        var grid = Obj(row, 0, y);
        for (int i = 1; i <= count; i++)
            Button(name + i, target, message, i, ButtonX(i, count), 0, grid, false).transform.localScale = new Vector3(0, 0, 1);
        return grid;
    }

    /// <summary>
    /// Centres count buttons 1.6 apart on x = 0: for 6, button 1 is at 1.6 - 5.6 = -4 and button 6
    /// at 4; for 7 they run from -4.8 to 4.8.
    /// </summary>
    static float ButtonX(int i, int count) => 1.6f * i - 0.8f * (count + 1);

    static GameObject Layer()
    {
        // A half-transparent sprite on the middle, left inactive so it neither shows nor can be
        // found by name until a script turns it on.
        var layer = Art("TransparentLayer", 0, 0, null, true, 0.5f);
        layer.SetActive(false);
        return layer;
    }

    static void Stove(GameObject game)
    {
        // The on-button is shown but disabled, and the off sprite at the same spot (-0.3, -3) is
        // hidden.
        Button("stove-button-on", game, "StoveOn", 0, -0.3f, -3, null, false);
        Art("stove-button-off", -0.3f, -3, null, false);
        Sounds("frying");
    }

    static void Food1()
    {
        var food = Food<Food1>();
        // Sprites counted from 1: index 0 holds cupbottom1 and index 5 holds cupbottom6, one per
        // cup button.
        food.CupBottom = Sprites("cupbottom", 6, 1);
        food.CupUpper = Sprites("cupupper", 6, 1);
        food.Grid = Grid("cup", 6, food.gameObject, "SelectCup");
        // The cup starts at (0, 8), above the middle, tagged "tray" with a 2 by 2 box. The art
        // below is made its children at its centre, so it moves with the cup.
        var cup = Box(Obj("cup", 0, 8), "tray", 2, 2);
        // The tea starts at zero scale and the bag in the cup at alpha 0, so neither shows yet.
        Art("tea", 0, 0, cup).transform.localScale = new Vector3(0, 0, 1);
        Art("cupbottom", 0, 0, cup);
        Art("cupupper", 0, 0, cup);
        food.ObjTeaBagCup = Art("teabagincup", 0, 0, cup, true, 0);
        // The stay script starts enabled, while the hit script on the next line is added disabled.
        cup.AddComponent<Food1TrrigerStay>();
        cup.With<Food1Trrigerhiting>(false);
        food.ObjCupParent = cup;
        // The kettle waits off screen right at x = 12. Its pour and boil particles are its
        // children, so they follow it.
        food.ObjCattle = Box(Art("kettle", 12, 0.71f), "cattle", 2, 2);
        Particles("pour", food.ObjCattle);
        Particles("boil", food.ObjCattle);
        // The tea bag has the default 1 by 1 box.
        food.ObjTeaBag = Box(Art("teabag", -2.5f, 2.5f), "teabag");
        food.TransparentLayer = Layer();
        Particles("cupsteam");
        // Same pattern as the stove: the kettle's on-button is shown but disabled, and its off
        // sprite is hidden on the same spot.
        Button("btnon", food.gameObject, "CattleOn", 0, 4.3f, -2.5f, null, false);
        Art("btnoff", 4.3f, -2.5f, null, false);
        // The tray takes the ready cup, tagged "tray", as `other`.
        var tray = Box(Art("tray", -4.4f, -0.09f), "Untagged", 2, 2);
        // Here the hit script is added enabled, unlike the one on the cup.
        tray.AddComponent<Food1TrayHit>();
        tray.AddComponent<Food1Trrigerhiting>();
    }

    static void Food2()
    {
        var food = Food<Food2>();
        // Index i holds fruit number i + 1, matching the buttons fruit1 to fruit5 built next.
        food.JugFruit = Sprites("jugfruit", 5, 1);
        food.GlassShake = Sprites("glassshake", 5, 1);
        food.Grid = Grid("fruit", 5, food.gameObject, "SelectFruit");
        // Two colliders: JugFree takes the first, the glass meets the second.
        food.ObjJug = Box(Box(Art("jug", -12, 0.838f), "jug", 2, 2), "jug", 2, 2);
        food.ObjJug.AddComponent<Rigidbody>();
        food.ObjJug.AddComponent<JugTriger>();
        // The fruit sits at the jug's centre and the milk layer is hidden; the cap is 1 above the
        // centre.
        food._refFruit = Art("fruitinjug", 0, 0, food.ObjJug);
        Art("milk-in-jug", 0, 0, food.ObjJug, false);
        Art("jugcap", 0, 1, food.ObjJug);
        Obj("milkmask", 0, 0, food.ObjJug);
        // The milk carton comes from off screen right with a 1 by 1 box tagged "milk".
        food.ObjMilk = Box(Art("milk", 12, 0.917f), "milk");
        Particles("milkpar");
        // The glass waits below the view at (0, -8) with an untagged 2 by 2 box.
        food.ObjGlassParent = Box(Obj("glass", 0, -8), "Untagged", 2, 2);
        food.ObjGlassParent.AddComponent<GlassTriger>();
        food._refGlassShake = Art("shake", 0, 0, food.ObjGlassParent);
        Obj("glassmask", 0, 0, food.ObjGlassParent);
        // These two arrays are zero based: MixAnim[0] is mix1 and ShakePar[0] is shakepar1. All
        // five mix animations stand on one spot, at the jug's height, with their Animators off.
        food.MixAnim = new GameObject[5];
        food.ShakePar = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            food.MixAnim[i] = Art("mix" + (i + 1), -4.831f, 0.838f);
            food.MixAnim[i].With<Animator>(false);
            food.ShakePar[i] = Particles("shakepar" + (i + 1));
        }
        food.TransparentLayer = Layer();
        // Here the disabled button is btnoff and the hidden sprite is btnon, the reverse of Food1.
        Button("btnoff", food.gameObject, "JugOn", 0, -4.8f, -2.5f, null, false);
        Art("btnon", -4.8f, -2.5f, null, false);
        Sounds("blender");
    }

    static void Food3()
    {
        var food = Food<Food3>();
        // Food choices btn1 to btn6 sit on their own row at y = -3.5 and send SelectedFood with
        // their number.
        food.FoodBtnParent = Grid("btn", 6, food.gameObject, "SelectedFood", "FoodBtnParent", -3.5f);
        // Seven slots with index 0 left null, so BurgrItem[i] matches btni. Each item stands at
        // its button's x, 1.5 above it: burger1 at (-4, -2) is over btn1 at (-4, -3.5).
        food.BurgrItem = new GameObject[7];
        for (int i = 1; i <= 6; i++) food.BurgrItem[i] = Art("burger" + i, ButtonX(i, 6), -2);
        food.BurgrParent = Obj("burger", 0, 8);
        // Drinks drink1 to drink7 use the default row at y = -5.
        food.Grid = Grid("drink", 7, food.gameObject, "SelectedBottle");
        // Sprites counted from 0, so Bottle[i] is bottle i for drink i; bottle0 is matched by no
        // button.
        food.Bottle = Sprites("bottle", 8);
        food._refBottle = Art("bottle", 0, 0, null, false);
        food.TransparentLayer = Layer();
    }

    static void Food4()
    {
        var food = Food<Food4>();
        food.AllMeatUnbaked = Sprites("rawmeat", 8);
        food.AllMeatbaked = Sprites("cookedmeat", 8);
        food.Grid = Grid("meat", 7, food.gameObject, "SelectedMeat");
        food._refMeat = Art("rawmeat", 0, 0, null, false);
        // The cooked meat is already on the stove spot at x = -0.3 but at alpha 0, with a 2 by 2
        // box tagged "meat".
        food._refBakedMeat = Box(Art("cookedmeat", -0.3f, 0.066f, null, true, 0), "meat", 2, 2);
        food.CookingAnim = Art("cooking", -0.3f, 0);
        food.CookingAnim.With<Animator>(false);
        food.TransparentLayer = Layer();
        Stove(food.gameObject);
        // The big plate waits off screen right at x = 12.
        Box(Art("plate-big", 12, -0.34f), "Untagged", 2, 2).AddComponent<GlassTriger>();
    }

    static void Food5()
    {
        var food = Food<Food5>();
        food.FoodBtnParent = Grid("btn", 6, food.gameObject, "SelectedFood", "FoodBtnParent", -3.5f);
        // Two colliders: the oven takes the first, the tray meets the second.
        food.PizzaParent = Box(Box(Art("pizza", 0, -8), "pizza", 2, 2), "pizza", 2, 2);
        food.PizzaItem = new GameObject[7];
        // Toppings are hidden, each above its button as in Food3, and index 0 stays null.
        for (int i = 1; i <= 6; i++) food.PizzaItem[i] = Art("topping" + i, ButtonX(i, 6), -2, null, false);
        // The oven is a bare object holding the 2.5 by 2.5 box. The open and closed doors are
        // separate sprites on the same spot, with the closed one hidden.
        food.Oven = Box(Obj("oven", -4.52f, 2.13f), "Untagged", 2.5f, 2.5f);
        food.Oven.AddComponent<GlassTriger>();
        Art("open-door", -4.52f, 2.13f);
        Art("closed-door", -4.52f, 2.13f, null, false);
        Sounds("ovensound");
        // The tray waits off screen right at x = 12.
        Box(Art("tray", 12, -0.96f), "Untagged", 2, 2).AddComponent<GlassTriger>();
        food.TransparentLayer = Layer();
    }

    static void Food6()
    {
        var food = Food<Food6>();
        // ketchup1 to ketchup7 pair with Bottle[i] and PastaKatchup[i], both counted from 0, and
        // with BottlePar[i], whose index 0 stays null.
        food.Grid = Grid("ketchup", 7, food.gameObject, "SelectedBottle");
        food.Bottle = Sprites("bottle", 8);
        food.PastaKatchup = Sprites("pastaketchup", 8);
        food.BottlePar = new GameObject[8];
        for (int i = 1; i <= 7; i++) food.BottlePar[i] = Particles("bottlepar" + i);
        // The jug and the raw pasta wait off screen left at x = -12, and the pan right at x = 12.
        // The pan's box is wide and flat, 2.5 by 0.5.
        food.ObjJug = Box(Art("jug", -12, -0.06f), "jug");
        food.ObjPan = Box(Art("pan", 12, 0.89f), "Untagged", 2.5f, 0.5f);
        food.ObjPan.AddComponent<Rigidbody>();
        food.ObjPan.AddComponent<GlassTriger>();
        food.ObjPanWater = Art("panwater", 0, 0, food.ObjPan, true, 0);
        // The cooked pasta sits in the pan above the pan's collider, so that the two never meet.
        food.BakedPasta = Box(Art("cookedpasta", 0, 0.65f, food.ObjPan, true, 0), "readypasta", 1, 0.5f);
        food.UnbakedPasta = Art("rawpasta", -12, 1.54f);
        food.FireAnim = Art("fire", -0.14f, 0);
        food.FireAnim.With<Animator>(false);
        food._refBottle = Art("bottle", 0, 0, null, false);
        // The plate waits further right than the pan, at x = 16. Its ketchup layer is at alpha 0
        // and its pasta is hidden.
        var plate = Box(Art("plate-big", 16, -0.33f), "Untagged", 2, 2);
        plate.AddComponent<Rigidbody>();
        plate.AddComponent<GlassTriger>();
        food._refPastaKetchup = Art("pastaketchup", 0, 0, plate, true, 0);
        Art("pasta", 0, 0, plate, false);
        Particles("waterpar");
        Stove(food.gameObject);
        food.TransparentLayer = Layer();
    }
}
