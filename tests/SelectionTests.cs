/*
 * Plays the main menu and the Selection screen through Play. The tests cover scene loads from
 * Play, the bubbles and Back, the settings buttons, tapped characters and decorations. Also
 * covered are serving a returning character's order and unlocking characters with coins. Each test
 * begins from Start, and several start again partway through. Scene and ActiveChars are read
 * together as tuples.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class SelectionTests
{
    /// <summary>
    /// Allows ±0.01 for positions reached by movement over time.
    /// </summary>
    static void Near(float expected, float actual) => Assert.InRange(actual, expected - 0.01f, expected + 0.01f);

    [Fact]
    public void PlayLoadsSelection()
    {
        Start("click Play", "wait 0.1");
        Assert.Equal("Selection", Scene);
    }

    [Fact]
    public void SettingsButtonBringsOutTheSettingButtonsAndTakesThemBack()
    {
        var settings = new[] { "Sound", "Music", "Rate" };
        // The Settings button stays off while its buttons move. After 1.6 s Sound, Music and Rate
        // are on, with Sound at y 2.41. A second tap brings all three back to y 3.231 and turns
        // them off.
        Start("click Settings");
        Assert.False(On("Settings"));
        Do("wait 1.6");
        Assert.True(On("Settings"));
        Assert.All(settings, s => Assert.True(On(s)));
        Near(2.41f, At("Sound").y);
        Do("click Settings", "wait 1.6");
        Assert.All(settings, s => Assert.False(On(s)));
        Assert.All(settings, s => Near(3.231f, At(s).y));
    }

    [Fact]
    public void BubblesLoadTheirCharactersSceneAndBackGoesToTheMenu()
    {
        Start("click Play", "wait 0.1", "click bubble2", "wait 0.1");
        Assert.Equal(("Food2", 2), (Scene, GameManager.Instance.ActiveChars));
        // A locked bubble7 keeps Selection loaded and opens the score pop-up.
        Start("click Play", "wait 0.1", "click bubble7", "wait 0.1");
        Assert.Equal("Selection", Scene);
        Assert.True(Get("ScorePopUp").activeSelf);
        ScoreHandling.instance.AddScore(60, Get("Score").transform);
        // With 60 coins, unlock is tapped after bubble7's pop-up and again after lock8. Then
        // bubble7 opens Food1 as character 7, and bubble8 opens Food2 as character 8.
        Do("click unlock", "click lock8", "click unlock", "click bubble7", "wait 0.1");
        Assert.Equal(("Food1", 7), (Scene, GameManager.Instance.ActiveChars));
        Do("click Back", "wait 0.1", "click bubble8", "wait 0.1");
        Assert.Equal(("Food2", 8), (Scene, GameManager.Instance.ActiveChars));
        Start("click Play", "wait 0.1");
        // Whatever ActiveChars holds, Back to the main menu sets it to 0.
        GameManager.Instance.ActiveChars = 3;
        Do("click Back", "wait 0.1");
        Assert.Equal(("MainMenu", 0), (Scene, GameManager.Instance.ActiveChars));
    }

    [Fact]
    public void TappedCharacterLaughsWithItsButtonOffForHalfASecond()
    {
        // Tapping char3 turns its button off and plays one of three laugh sounds. The button is
        // back on after 0.5 s.
        Start("click Play", "wait 0.1", "click char3");
        Assert.False(On("char3"));
        Assert.Contains(new[] { "ha1", "ha2", "ha3" }, h => Of<AudioSource>(h).isPlaying);
        Do("wait 0.5");
        Assert.True(On("char3"));
    }

    [Fact]
    public void DecorationsJumpRotateAndSwim()
    {
        Start("click Play", "wait 0.1");
        float frogY = At("frog").y, fishX = At("fish").x;
        // Within 0.2 s the frog is over 5 units higher and the clock has turned. After 1 s both
        // are back. Five seconds later the fish has moved left by over 50 and both fish sprites
        // are flipped.
        Do("click frog", "click clock", "wait 0.2");
        Assert.True(At("frog").y > frogY + 5);
        Assert.NotEqual(0, Get("clock").transform.localEulerAngles.z);
        Assert.True(Of<AudioSource>("jump").isPlaying && Of<AudioSource>("skratch").isPlaying);
        Do("wait 1");
        Near(frogY, At("frog").y);
        Assert.Equal(0, Get("clock").transform.localEulerAngles.z);
        Do("wait 5");
        Assert.True(At("fish").x < fishX - 50);
        Assert.True(Of<SpriteRenderer>("fish1").flipX && Of<SpriteRenderer>("fish2").flipX);
    }

    [Fact]
    public void ServingBringsTheOrderThenTheCharacterEatsAndTheCleanerWipesTheTable()
    {
        // Start runs first because it sets ActiveChars to 0. ShakeType and ActiveChars are set
        // after it so they survive into the Play tap.
        Start();
        PlayerPrefs.SetInt("ShakeType", 4);
        GameManager.Instance.ActiveChars = 2;
        // On return, scrolling and every bubble are off, the content is scrolled to scroll2, and
        // food2top shows the saved shake, glassshake4. The tray waits at y 259.
        Do("click Play", "wait 4.2");
        Assert.False(Of<ScrollRect>("Scroll View").enabled);
        Assert.All(Enumerable.Range(1, 8), i => Assert.False(On("bubble" + i)));
        Assert.Equal(At("scroll2").x, At("Content").x);
        Assert.Equal("glassshake4", Sprite("food2top"));
        Assert.Equal(259, At("Tray").y);

        // Tapping the tray brings FoodPlate to deliver2 at scale 45 and starts eat2. After 5.1 s
        // the food is gone, the plate is hidden, and the dust shows with the cleaner on it, given
        // a dg component.
        Do("click Tray", "wait 2");
        Assert.Equal(At("deliver2").ToString(), At("FoodPlate").ToString());
        Assert.Equal(45, Get("FoodPlate").transform.localScale.x);
        Assert.True(Of<Animator>("eat2").enabled);
        Do("wait 5.1");
        Assert.Equal(0, Get("food2top").transform.localScale.x);
        Assert.False(Of<Animator>("eat2").enabled);
        Assert.False(Get("FoodPlate").activeSelf);
        Assert.Equal(1, Of<SpriteRenderer>("dust2").color.a);
        Assert.Equal(At("dust2").ToString(), At("DustCleaner").ToString());
        Assert.NotNull(Of<dg>("DustCleaner"));

        // After the cleaner drag the dust fades and its collider turns off. The cleaner loses dg
        // and returns to x 927.3, and the bubbles and scrolling come back on.
        Do("drag DustCleaner Tray", "wait 1");
        Assert.Equal(0, Of<SpriteRenderer>("dust2").color.a);
        Assert.False(Of<BoxCollider>("dust2").enabled);
        Assert.Null(Of<dg>("DustCleaner"));
        Near(927.3f, At("DustCleaner").x);
        Assert.All(Enumerable.Range(1, 8), i => Assert.True(On("bubble" + i)));
        Assert.True(Of<ScrollRect>("Scroll View").enabled);
    }

    [Fact]
    public void CoinsBuyALockThatStaysOpenAndThePopsOpenAndClose()
    {
        Start("click Play", "wait 0.1");
        ScoreHandling.instance.AddScore(40, Get("Score").transform);
        // Leaving and reloading Selection shows the 40 coins again from the saved score.
        Do("click Back", "wait 0.1", "click Play", "wait 0.1");
        Assert.Equal("40", Of<tk2dTextMesh>("Score").text);

        // ads8 and getcoins both open WatchAdsPop, and adsclose closes it between them.
        Do("click ads8");
        Assert.True(Get("WatchAdsPop").activeSelf);
        Do("click adsclose", "click getcoins");
        Assert.True(Get("WatchAdsPop").activeSelf);
        Do("click adsclose", "click lock8");
        Assert.True(Get("ScorePopUp").activeSelf);
        Do("click scoreclose");
        Assert.False(Get("ScorePopUp").activeSelf);

        // Unlocking lock7 takes 30 of the 40 coins, closes the pop-up and hides the lock. After a
        // reload lock7 stays hidden while lock8 still shows.
        Do("click lock7", "click unlock");
        Assert.Equal(10, Score);
        Assert.False(Get("ScorePopUp").activeSelf);
        Assert.False(Get("lock7").activeSelf);
        Do("click Back", "wait 0.1", "click Play", "wait 0.1");
        Assert.False(Get("lock7").activeSelf);
        Assert.True(Get("lock8").activeSelf);
    }

    [Fact]
    public void UnlockIsRefusedWhenCoinsAreShort()
    {
        Start("click Play", "wait 0.1");
        ScoreHandling.instance.AddScore(20, Get("Score").transform);
        // With 20 coins the unlock is refused: coins and lock stay, the pop-up stays open, and the
        // toast clears after 2.1 s.
        Do("click lock7", "click unlock");
        Assert.Equal(20, Score);
        Assert.True(Get("lock7").activeSelf);
        Assert.True(Get("ScorePopUp").activeSelf);
        Assert.Equal("Not Enough Score Please Watch Vedio and Get more Score", Of<tk2dTextMesh>("Toast").text);
        Do("wait 2.1");
        Assert.Equal("", Of<tk2dTextMesh>("Toast").text);
    }
}
