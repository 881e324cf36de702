/*
 * Keeps the player's coin total in MainScore, shows it on the tk2dTextMesh on the same object and
 * saves it under "TotalScore" after every change. AddScore also spawns five coins that jump from a
 * given position to the score bar. DeductScore subtracts only when the total covers the cost and
 * shows a toast otherwise.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScoreHandling : MonoBehaviour
{

    public static ScoreHandling instance;
    public int MainScore;
    public GameObject _refPrefab;
    tk2dTextMesh _refText;
    public Transform _ScoreBar;
    public GameObject _ParentObj;
    public Transform Generate_Pos;
    void Start()
    {
        instance = this;
        _refText = GetComponent<tk2dTextMesh>();
        // GetInt returns 0 when the key has never been saved.
        MainScore = PlayerPrefs.GetInt("TotalScore");
        _refText.text = "" + MainScore;
        print("MainScore::" + MainScore);
    }

    public void AddScore(int AddScore, Transform pos)
    {
        MainScore = AddScore + MainScore;
        _refText.text = "" + MainScore;
        // Always five coins, whatever the amount added.
        StartCoroutine(CoinEffect(5, pos));
        SaveScore();
    }
    /// <summary>
    /// Same as AddScore but without the coin animation or its sound.
    /// </summary>
    public void AddScoreForWatchVedio(int AddScore)
    {
        MainScore = AddScore + MainScore;
        _refText.text = "" + MainScore;
        SaveScore();
    }
    public void SaveScore()
    {
        PlayerPrefs.SetInt("TotalScore", MainScore);
    }
    public void DeductScore(int SubScore)
    {
        // An equal amount is allowed; for example, 50 minus 50 leaves 0.
        if (MainScore >= SubScore)
        {
            MainScore = MainScore - SubScore;
            _refText.text = "" + MainScore;
            SaveScore();
        }
        else
        {
            ToastMessage.Instance.ShowToastMessage("Not Enough Coin Please Earn More");
            print("not enough coin");
        }
    }
    IEnumerator CoinEffect(int NoOfCoin, Transform Pos)
    {
        GameObject.Find("coins").GetComponent<AudioSource>().Play();
        for (int i = 0; i < NoOfCoin; i++)
        {
            // The coin starts are 0.1 s apart and each coin waits a further 0.1 s, so coin i
            // appears at about 0.1 × (i + 1) s and the last at 0.5 s.
            StartCoroutine("GenerateCoin", Pos);
            yield return new WaitForSeconds(0.1f);
        }

    }
    IEnumerator GenerateCoin(Transform pos)
    {
        yield return new WaitForSeconds(.1f);
        GameObject Coin = Instantiate(_refPrefab, _ParentObj.transform);
        Coin.transform.position = pos.transform.position;
        // The 1 s jump and the 1 s Destroy delay match, so each coin vanishes as it lands.
        Coin.transform.DOJump(_ScoreBar.transform.position, 1f, 1, 1f);
        Destroy(Coin.gameObject, 1);
    }
    /// <summary>
    /// Bounces "next" into place with particles and sounds, and then NextEffect adds rightarrow.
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
}
