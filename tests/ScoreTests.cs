/*
 * Tests ScoreHandling and ToastMessage on a scene built by hand, not a loaded level. The assembly
 * attribute stops test classes from running in parallel, because they all drive the one static
 * Engine and the saved PlayerPrefs. Scene resets the engine, rebuilds every object the two scripts
 * need, and refills the static fields. Each test then checks the shown, kept and saved score, and
 * the coins flying to the bar.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScoreTests
{
    /// <summary>
    /// Static fields, set anew by Scene at the start of each test.
    /// </summary>
    static ScoreHandling score;
    static tk2dTextMesh toast;
    static GameObject coins, bar;

    // The objects ScoreHandling and ToastMessage look up or take through their fields, in a fresh scene.
    static void Scene()
    {
        Engine.Reset();
        new GameObject("coins").AddComponent<AudioSource>();
        bar = new GameObject("bar");
        bar.transform.position = new Vector3(5, 4, 0);
        coins = new GameObject("coinparent");
        var holder = new GameObject("Score");
        holder.AddComponent<tk2dTextMesh>();
        score = holder.AddComponent<ScoreHandling>();
        score._refPrefab = new GameObject("coin");
        score._refPrefab.transform.position = new Vector3(0, -20, 0);
        score._ScoreBar = bar.transform;
        score._ParentObj = coins;
        var toastHolder = new GameObject("Toast");
        toast = toastHolder.AddComponent<tk2dTextMesh>();
        toastHolder.AddComponent<ToastMessage>();
        Engine.Frame();
    }

    /// <summary>
    /// Coins in flight are the children of coinparent.
    /// </summary>
    static int Flying() => coins.transform.childCount;

    [Fact]
    public void AddScoreAddsShowsSavesAndFliesFiveCoinsToTheBar()
    {
        Scene();
        var from = new GameObject("cup").transform;
        // Two awards, 10 and 5, show and save a total of 15 and start the coins sound.
        score.AddScore(10, from);
        score.AddScore(5, from);
        Assert.Equal("15", score.GetComponent<tk2dTextMesh>().text);
        Assert.Equal(15, PlayerPrefs.GetInt("TotalScore"));
        Assert.True(GameObject.Find("coins").GetComponent<AudioSource>().isPlaying);
        // At 0.7 s all ten coins, five per award, are clones of the prefab in flight. The first
        // one lies between the cup at x 0 and the bar at x 5. By 2.2 s all have been removed.
        Engine.Run(0.7f);
        Assert.Equal(10, Flying());
        Assert.All(Enumerable.Range(0, Flying()), i => Assert.Equal("coin(Clone)", coins.transform.GetChild(i).name));
        Assert.InRange(coins.transform.GetChild(0).position.x, 1f, 4.9f);
        Engine.Run(1.5f);
        Assert.Equal(0, Flying());
    }

    [Fact]
    public void DeductScoreTakesCoinsOnlyWhenThereAreEnough()
    {
        Scene();
        // Awards 10 coins, then takes 4, leaving 6.
        score.AddScore(10, bar.transform);
        score.DeductScore(4);
        Assert.Equal(6, score.MainScore);
        Assert.Equal("6", score.GetComponent<tk2dTextMesh>().text);
        Assert.Equal(6, PlayerPrefs.GetInt("TotalScore"));

        // Taking 7 from 6 is refused: score and save stay 6, and the toast shows its message until
        // about 2.1 s later.
        score.DeductScore(7);
        Assert.Equal(6, score.MainScore);
        Assert.Equal(6, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("Not Enough Coin Please Earn More", toast.text);
        Engine.Run(2.1f);
        Assert.Equal("", toast.text);
    }
}
