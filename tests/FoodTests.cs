/*
 * Plays each food scene the way a player would, using Play's helpers. ToFood starts from the main
 * menu and taps Play and a numbered bubble. Each test then mixes taps, drags and waits in game
 * seconds, and asserts on sprites, components, positions and saved PlayerPrefs values. The waits
 * add up along a test, so each check depends on the time already passed. Moving a wait can put a
 * check before or after the step it expects. BellCame holds the checks shared by every served
 * order.
 */
using UnityEngine;
using Xunit;
using static Play;

public class FoodTests
{
    /// <summary>
    /// Taps bubble n on the Selection screen, with a short wait after each tap. SelectionTests
    /// shows the mapping can differ from n: bubble2 opens Food2, but bubble7 opens Food1.
    /// </summary>
    static void ToFood(int n) => Start("click Play", "wait 0.1", "click bubble" + n, "wait 0.1");

    /// <summary>
    /// For orders whose bell ends at local x 0.
    /// </summary>
    static void BellCame(int score) => BellCame(0, score);

    /// <summary>
    /// After a serve, the saved TotalScore and the Score text must both equal score, the BellParent
    /// must sit at local (bellX, 0, 0), and sceneend particles must be playing. For example, the
    /// meat test ends with the bell at -3.7.
    /// </summary>
    static void BellCame(float bellX, int score)
    {
        Assert.Equal(score, Score);
        Assert.Equal(score.ToString(), Of<tk2dTextMesh>("Score").text);
        Assert.Equal(new Vector3(bellX, 0, 0), Get("BellParent").transform.localPosition);
        Assert.True(Of<ParticleSystem>("sceneend").isPlaying);
    }

    [Fact]
    public void TeaIsMadeInTheChosenCupAndServedOnTheTray()
    {
        ToFood(1);
        // Cup buttons are tapped 4.5 s in. Choosing cup3 saves CupType 3 and swaps the cup bottom
        // sprite to cupbottom3.
        Do("wait 4.5", "click cup3", "wait 4");
        Assert.Equal(3, PlayerPrefs.GetInt("CupType"));
        Assert.Equal("cupbottom3", Sprite("cupbottom"));
        Assert.True(On("btnon"));
        Do("click btnon");
        Assert.True(Of<ParticleSystem>("boil").isPlaying);
        // The kettle drag comes 3.1 s after the boil starts. Six more seconds fill the tea to x
        // scale 1 and give the teabag a dg component.
        Do("wait 3.1", "drag kettle cup", "wait 2");
        Assert.True(Of<ParticleSystem>("cupsteam").isPlaying);
        Do("wait 6");
        Assert.Equal(1, Get("tea").transform.localScale.x);
        Assert.NotNull(Of<dg>("teabag"));
        Do("drag teabag cup", "wait 1.1");
        Assert.False(Of<SpriteRenderer>("teabag").enabled);
        Assert.Equal(1, Of<SpriteRenderer>("teabagincup").color.a);
        // Serving on the tray scores 10, snaps the cup to the tray's position and takes away its
        // dg component.
        Do("drag cup tray", "wait 2");
        BellCame(10);
        Assert.Equal(At("tray").ToString(), At("cup").ToString());
        Assert.Null(Of<dg>("cup"));
        Assert.Equal(new Vector3(1, 1, 1), Get("cup").transform.localScale);
        // Drags on the served cup leave the score at 10, so one order scores once.
        Do("drag cup btnon", "wait 1", "drag cup tray", "wait 2");
        Assert.Equal(10, Score);
    }

    [Fact]
    public void MilkshakeIsMixedFromTheChosenFruitAndPouredIntoTheGlass()
    {
        ToFood(2);
        // Milk dropped on the jug shows milk-in-jug. After 9 s the fruit buttons are on; fruit5 is
        // only a sample.
        Do("wait 2.1", "drag milk jug", "wait 1");
        Assert.True(Of<SpriteRenderer>("milk-in-jug").enabled);
        Do("wait 9");
        Assert.True(On("fruit5"));
        Do("click fruit4", "wait 4.5");
        Assert.Equal(4, PlayerPrefs.GetInt("ShakeType"));
        Assert.Equal("jugfruit4", Sprite("fruitinjug"));
        // btnoff starts the mix animator for the chosen fruit, here mix4. The glass reaches y
        // -0.74 by the time it is checked.
        Do("click btnoff");
        Assert.True(Of<Animator>("mix4").enabled);
        Do("wait 5.6");
        Assert.Equal(-0.74f, At("glass").y);
        Do("drag jug glass", "wait 1.5");
        Assert.Equal("glassshake4", Sprite("shake"));
        Assert.True(Of<ParticleSystem>("shakepar4").isPlaying);
        Do("wait 8.5");
        // A position is compared through Vector3.ToString, which rounds to two decimals, so 4.99
        // means near 4.99.
        Assert.Equal("(4.99, 0.00, 0.00)", At("glass").ToString());
        BellCame(10);
    }

    [Fact]
    public void BellBringsNextWhichServesTheOrderAndBackLeavesWithoutIt()
    {
        ToFood(1);
        // The bell is tapped right after cup5 is chosen, before any tea is made, and still brings
        // next to (8.91, -1.14, 0).
        Do("wait 4.5", "click cup5", "click BellParent", "wait 1");
        Assert.Equal("(8.91, -1.14, 0.00)", At("next").ToString());
        Assert.True(Of<ParticleSystem>("subpar").isPlaying && Of<AudioSource>("task4").isPlaying && Of<AudioSource>("task5").isPlaying);
        // Tapping next loads Selection with ActiveChars 1. After 4.2 s the food1 sprites show the
        // chosen cup5.
        Do("click next", "wait 1.1");
        Assert.Equal(("Selection", 1), (Scene, GameManager.Instance.ActiveChars));
        Do("wait 4.2");
        Assert.Equal(("cupfront5", "cupback5"), (Sprite("food1"), Sprite("food1back")));

        // Leaving a food scene by Back sets ActiveChars to 0 and hides that character's food on
        // Selection.
        ToFood(2);
        Do("click Back", "wait 2.5");
        Assert.Equal(("Selection", 0), (Scene, GameManager.Instance.ActiveChars));
        Assert.False(Get("food2").activeSelf);
    }

    [Fact]
    public void DropOnTheWrongTargetOrButtonBeforeItsStepChangesNothing()
    {
        ToFood(1);
        // btnon is tapped once before any cup is chosen and once after, so the only later fault is
        // the wrong drops.
        Do("click btnon", "wait 4.5", "click cup1", "wait 4", "click btnon", "wait 3.1");
        // The kettle is dropped on btnon instead of the cup, and the teabag is dropped before any
        // tea. Eight seconds later no tea has been made, the kettle still has dg, the teabag is
        // still shown and no score was given.
        Do("drag kettle btnon", "drag teabag cup", "wait 8");
        Assert.Equal(0, Get("tea").transform.localScale.x);
        Assert.NotNull(Of<dg>("kettle"));
        Assert.True(Of<SpriteRenderer>("teabag").enabled);
        Assert.Equal(0, Score);
    }

    [Fact]
    public void BurgerIsStackedItemByItemThenTheChosenDrinkJoinsIt()
    {
        ToFood(3);
        Do("wait 4");
        Assert.NotNull(Of<loopJumping>("btn1"));
        // Items must go in order 1 to 6. Each button is on before its tap. Once tapped, it turns
        // off, loses loopJumping, and its burger piece is moved under burger.
        for (int i = 1; i <= 6; i++)
        {
            Assert.True(On("btn" + i));
            Do("click btn" + i, "wait 0.5");
            Assert.False(On("btn" + i));
            Assert.Null(Of<loopJumping>("btn" + i));
            Assert.Equal(Get("burger").transform, Get("burger" + i).transform.parent);
        }
        Do("wait 7");
        Assert.Equal("(4.71, 0.00, 0.00)", At("burger").ToString());
        Assert.True(On("drink7"));
        // drink5 sets the bottle sprite to bottle5 at (5.44, -0.27). Five seconds later the drink
        // buttons are off and the bell has come.
        Do("click drink5", "wait 1.5");
        Assert.Equal("bottle5", Sprite("bottle"));
        Assert.Equal("(5.44, -0.27, 0.00)", At("bottle").ToString());
        Do("wait 5");
        Assert.False(On("drink1"));
        BellCame(10);
    }

    [Fact]
    public void ChosenMeatIsCookedOnTheStoveAndServedOnThePlate()
    {
        ToFood(4);
        Do("wait 4.8", "click meat6", "wait 4.5");
        Assert.Equal(6, PlayerPrefs.GetInt("MeatType"));
        Assert.Equal("rawmeat6", Sprite("rawmeat"));
        Assert.True(Of<SpriteRenderer>("rawmeat").enabled);
        // The stove button is tapped twice, 1 s apart. After 3.5 s the raw meat is fully faded out
        // and the cooked meat is fully shown.
        Do("click stove-button-on", "wait 1", "click stove-button-on", "wait 3.5");
        Assert.Equal(0, Of<SpriteRenderer>("rawmeat").color.a);
        Assert.Equal(1, Of<SpriteRenderer>("cookedmeat").color.a);
        Do("wait 1.6");
        Assert.Equal("(4.78, -0.34, 0.00)", At("plate-big").ToString());
        Do("drag cookedmeat plate-big", "wait 2");
        Assert.Equal("(4.74, -0.15, 0.00)", At("cookedmeat").ToString());
        Assert.Null(Of<dg>("cookedmeat"));
        BellCame(-3.7f, 10);
        // Next, then 1.1 s and 4.2 s, match the bell test's timing for the order to show up on
        // Selection.
        Do("click next", "wait 1.1", "wait 4.2");
        Assert.Equal("cookedmeat6", Sprite("food4"));
    }

    [Fact]
    public void ItemButtonTappedOutOfTurnDoesNothing()
    {
        ToFood(3);
        // btn3 and btn2 are tapped before btn1. Neither piece is moved under burger, and btn1
        // stays on.
        Do("wait 4", "click btn3", "click btn2", "wait 1");
        Assert.Null(Get("burger3").transform.parent);
        Assert.True(On("btn1"));
        Assert.False(On("btn3"));
    }

    [Fact]
    public void PizzaIsToppedInTurnBakedInTheOvenAndServedOnTheTray()
    {
        ToFood(5);
        // A topping tapped before its turn leaves its sprite hidden. The loop after it taps all
        // six in order.
        Do("wait 4", "click btn2", "wait 0.5");
        Assert.False(Of<SpriteRenderer>("topping2").enabled);
        for (int i = 1; i <= 6; i++) Do("click btn" + i, "wait 0.5");
        Assert.All(new[] { 1, 2, 3, 4, 5, 6 }, i => Assert.Equal(Get("pizza").transform, Get("topping" + i).transform.parent));
        Do("wait 4");
        Assert.False(On("btn6"));
        Assert.NotNull(Of<dg>("pizza"));
        // Dropping the pizza on the oven moves it to (-4.52, 2.13) and shows the closed door with
        // its sound. Five seconds later the pizza is tagged tray and the open door shows.
        Do("drag pizza oven", "wait 0.5");
        Assert.Equal("(-4.52, 2.13, 0.00)", At("pizza").ToString());
        Assert.True(Of<SpriteRenderer>("closed-door").enabled && Of<AudioSource>("ovensound").isPlaying);
        Do("wait 5");
        Assert.Equal("tray", Get("pizza").tag);
        Assert.True(Of<SpriteRenderer>("open-door").enabled);
        Do("wait 2.1", "drag pizza tray", "wait 2");
        Assert.Equal("(-0.24, -0.87, 0.00)", At("pizza").ToString());
        BellCame(5.03f, 10);
    }

    [Fact]
    public void PastaIsBoiledInThePanAndServedWithTheChosenKetchup()
    {
        ToFood(6);
        // Water dropped on the stove button does nothing. Dropped on the pan, it fills panwater to
        // alpha 1 within 6 s.
        Do("wait 1.5", "drag jug stove-button-on", "wait 3");
        Assert.Equal(0, Of<SpriteRenderer>("panwater").color.a);
        Do("drag jug pan", "wait 6");
        Assert.Equal(1, Of<SpriteRenderer>("panwater").color.a);
        Do("wait 2");
        Assert.Equal("(-0.14, 1.54, 0.00)", At("rawpasta").ToString());
        Do("click stove-button-on", "wait 1", "click stove-button-on", "wait 7");
        // Cooked pasta is checked against a lower alpha bound, not an exact value.
        Assert.True(Of<SpriteRenderer>("cookedpasta").color.a > 0.5f);
        Assert.Equal("(4.73, -0.33, 0.00)", At("plate-big").ToString());
        Do("drag cookedpasta plate-big", "wait 0.5");
        Assert.True(Of<SpriteRenderer>("pasta").enabled);
        Assert.False(Of<SpriteRenderer>("cookedpasta").enabled);
        Assert.Null(Of<dg>("cookedpasta"));
        // ketchup2 saves LayerType 2. Fourteen and a half seconds later the ketchup sprite is
        // nearly opaque and the bell is at -4.61.
        Do("wait 4.8", "click ketchup2", "wait 14.5");
        Assert.Equal(2, PlayerPrefs.GetInt("LayerType"));
        Assert.Equal("pastaketchup2", Sprite("pastaketchup"));
        Assert.True(Of<SpriteRenderer>("pastaketchup").color.a > 0.9f);
        BellCame(-4.61f, 10);
        Do("click next", "wait 1.1", "wait 4.2");
        Assert.Equal("pastaketchup2", Sprite("food6top"));
    }
}
