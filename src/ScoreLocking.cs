/*
 * Acts as a price gate: CheckScore compares ScoreForLock with the shared coin total. If the total
 * is enough, it deducts the cost, closes the score popup and calls ScoreCheckingComplete on the
 * object recorded in LevelSelection._refAdsPopObj. Otherwise it shows a toast.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScoreLocking : MonoBehaviour
{

    public static ScoreLocking instance;
    public int ScoreForLock;
    void Start()
    {
        instance = this;
    }

    public void CheckScore()
    {
        // The check here matches DeductScore's own test, so DeductScore's shortfall branch is not
        // reached from this path.
        if (ScoreHandling.instance.MainScore >= ScoreForLock)
        {
            print("deduct score::" + ScoreForLock);
            ScoreHandling.instance.DeductScore(ScoreForLock);
            LevelSelection.instance.ScorePopClose();
            if (LevelSelection._refAdsPopObj != null)
            {
                // The object is looked up again by name. GameObject.Find returns an active object
                // with that name, not necessarily the stored reference.
                GameObject.Find(LevelSelection._refAdsPopObj.name).GetComponent<WatchAdsPopHandle>().ScoreCheckingComplete();
            }
        }
        else
        {
            print("Not Enough Score Please Watch Vedio and Get more Score");
            ToastMessage.Instance.ShowToastMessage("Not Enough Score Please Watch Vedio and Get more Score");
        }
    }
    /// <summary>
    /// Shared end-of-task effect: "next" bounces in, and NextEffect adds rightarrow.
    /// </summary>
    public void endscene()
    {

        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 8.91f, "y", -1.14f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce,
            "oncomplete", "NextEffect", "oncompletetarget", this.gameObject));
        GameObject.Find("subpar").GetComponent<ParticleSystem>().Play();
        GameObject.Find("task5").GetComponent<AudioSource>().Play();
        GameObject.Find("task4").GetComponent<AudioSource>().Play();
    }
    void NextEffect()
    {
        GameObject.Find("next").AddComponent<rightarrow>();
    }

    void OnClickNext()
    {
        SceneManager.LoadScene("");
    }
    void Update()
    {

    }
}
