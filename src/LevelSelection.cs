/*
 * Runs the level-selection scene and its food-serving sequence. Start reads the saved food choices
 * from PlayerPrefs. When GameManager reports an active character, Start locks scrolling and bubble
 * buttons and starts the sequence: MoveScrollToCharacter slides to that character and brings in
 * the tray and plate, OnClickTray drops the plate at the delivery point, FoodStartEat shrinks the
 * food while the eating animation plays, and DustActive (the shrink tween's callback) shows table
 * dust and readies the cleaner. SelectedItem carries the character index between these steps. The
 * level loaders and Back write ActiveChars before loading a scene, and that value drives the next
 * visit here.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start; ScoreLocking reaches the score popup through this reference.
    /// </summary>
    public static LevelSelection instance;
    public GameObject[] AllCharParent;
    public GameObject[] EatingAnim;
    public GameObject[] ThinkingBubble;
    public Sprite[] CupFront;
    public Sprite[] CupBack;
    public Sprite[] GlassShake;
    public Sprite[] PastaLayer;
    public Sprite[] Meat;
    /// <summary>
    /// EatingFood, EatingAnim, TableDust, FoodDeliveryPos and _ScrollPosition are all indexed by
    /// the same character number that ActiveChars holds.
    /// </summary>
    public GameObject[] EatingFood;
    public GameObject[] TableDust;
    public Transform[] FoodDeliveryPos;
    public GameObject Tray;
    public GameObject FoodPlate;
    public GameObject DustCleaner;
    public GameObject ScorePopUp;
    public GameObject WatchAdsPop;
    /// <summary>
    /// Static so ScoreLocking can read it. Holds the AdsObj entry chosen when a popup opened, and
    /// closing a popup does not clear it.
    /// </summary>
    public static GameObject _refAdsPopObj;
    public GameObject[] AdsObj;
    /// <summary>
    /// Index of the character being served. OnClickTray and DustActive read it, so
    /// MoveScrollToCharacter must set it before they run.
    /// </summary>
    int SelectedItem;
    public Transform _ContentParent;
    public Transform[] _ScrollPosition;
    private int _SelectedCup = 0;
    private int _SelectedShake = 0;
    private int _SelectedMeat = 0;
    private int _SelectedPastaLayer = 0;

    void Start()
    {
        instance = this;

        // Missing keys default to 1, so index 1 of each sprite array is used until a choice has
        // been saved.
        _SelectedCup = PlayerPrefs.GetInt("CupType", 1);
        _SelectedShake = PlayerPrefs.GetInt("ShakeType", 1);
        _SelectedMeat = PlayerPrefs.GetInt("MeatType", 1);
        _SelectedPastaLayer = PlayerPrefs.GetInt("LayerType", 1);

        // Back stores 0, meaning the player came from the menu. A positive value is the character
        // whose food was just made, so the serving sequence runs.
        if (GameManager.Instance.ActiveChars > 0)
        {
            // Blocks user scrolling while the scripted camera slide runs. This depends on a scene
            // object named "Scroll View".
            GameObject.Find("Scroll View").GetComponent<ScrollRect>().enabled = false;
            StartCoroutine(MoveScrollToCharacter(GameManager.Instance.ActiveChars));
            AssignSelectedSprite(GameManager.Instance.ActiveChars);
            DisableAllBtn();
        }
    }
    public void DisableAllBtn()
    {
        // Starts at 1, so bubble 0 is never toggled here.
        for (int i = 1; i < ThinkingBubble.Length; i++)
        {
            ThinkingBubble[i].GetComponent<tk2dButton>().enabled = false;
        }
    }
    public void EnableAllBtn()
    {
        for (int i = 1; i < ThinkingBubble.Length; i++)
        {
            ThinkingBubble[i].GetComponent<tk2dButton>().enabled = true;
        }
    }
    /// <summary>
    /// Only characters 1, 2, 4 and 6 get a saved sprite; the others keep the sprite set in the
    /// scene. For character 1 with CupType 3, the object gets CupFront[3] and its child 1 gets
    /// CupBack[3].
    /// </summary>
    void AssignSelectedSprite(int SprtNo)
    {
        if (SprtNo == 1)
        {
            EatingFood[SprtNo].GetComponent<SpriteRenderer>().sprite = CupFront[_SelectedCup];
            EatingFood[SprtNo].transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = CupBack[_SelectedCup];
        }
        if (SprtNo == 2)
        {
            EatingFood[SprtNo].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = GlassShake[_SelectedShake];
        }
        if (SprtNo == 4)
        {
            EatingFood[SprtNo].GetComponent<SpriteRenderer>().sprite = Meat[_SelectedMeat];
        }
        if (SprtNo == 6)
        {
            EatingFood[SprtNo].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = PastaLayer[_SelectedPastaLayer];
        }
    }
    void TrayComes(int ReadyFood)
    {
    }
    /// <summary>
    /// Takes about 4 s in total. It waits 2 s, puts the tray and plate under the character's scroll
    /// slot while keeping their heights, slides the content there over 1 s, then reveals the food
    /// and raises the tray and plate to fixed local heights.
    /// </summary>
    IEnumerator MoveScrollToCharacter(int index)
    {
        yield return new WaitForSeconds(2);
        Tray.transform.position = new Vector3(_ScrollPosition[index].transform.position.x, Tray.transform.position.y, 0f);
        FoodPlate.transform.position = new Vector3(_ScrollPosition[index].transform.position.x, FoodPlate.transform.position.y, 0f);
        // The ScrollRect sits two parents above the content, as in the usual viewport/content
        // layout.
        _ContentParent.transform.parent.parent.GetComponent<ScrollRect>().enabled = false;
        _ContentParent.transform.DOMove(_ScrollPosition[index].transform.position, 1f);
        yield return new WaitForSeconds(1);
        SelectedItem = index;
        EatingFood[index].SetActive(true);
        iTween.MoveTo(Tray, iTween.Hash("x", 0f, "y", 259f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear,
            "oncomplete", "", "oncompletetarget", gameObject));
        iTween.MoveTo(FoodPlate, iTween.Hash("x", 0f, "y", 262.8699f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear,
            "oncomplete", "", "oncompletetarget", gameObject));
    }
    /// <summary>
    /// Reparenting first makes the tray follow the content. The tray rises after a 1 s delay while
    /// the plate bounces to the delivery point and grows to scale 45. After 1 s, eating begins for
    /// SelectedItem.
    /// </summary>
    IEnumerator OnClickTray()
    {
        Tray.transform.SetParent(_ContentParent.transform);
        iTween.MoveTo(Tray, iTween.Hash("x", 0f, "y", 619f, "time", 1f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear,
            "oncomplete", "", "oncompletetarget", gameObject));

        // The dust particles and the completion effect are moved to where the plate lands.
        GameObject.Find("dustpar").transform.position = FoodDeliveryPos[SelectedItem].transform.position;
        GameObject.Find("taskcomplt").transform.position = FoodDeliveryPos[SelectedItem].transform.position;
        // islocal false, so the delivery point's world coordinates are used as given.
        iTween.MoveTo(FoodPlate, iTween.Hash("x", FoodDeliveryPos[SelectedItem].transform.position.x, "y", FoodDeliveryPos[SelectedItem].transform.position.y, "time", 1f,
            "islocal", false, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "", "oncompletetarget", gameObject));
        iTween.ScaleTo(FoodPlate, iTween.Hash("x", 45f, "y", 45f, "time", 1f, "islocal", false, "easetype", iTween.EaseType.easeOutBounce,
         "oncomplete", "", "oncompletetarget", gameObject));
        GameObject.Find("jump").GetComponent<AudioSource>().Play();
        print("TrayClicked");
        yield return new WaitForSeconds(1);
        StartCoroutine(FoodStartEat(SelectedItem));
    }
    /// <summary>
    /// After 1 s, the food scales to zero over 4 s. For items 1, 2, 7 and 8, only child 0 shrinks
    /// and the holder stays visible; for other items the whole object shrinks. iTween calls
    /// DustActive when the shrink ends.
    /// </summary>
    IEnumerator FoodStartEat(int EatItem)
    {
        yield return new WaitForSeconds(1);
        if (EatItem == 1 || EatItem == 2 || EatItem == 7 || EatItem == 8)
        {
            iTween.ScaleTo(EatingFood[EatItem].transform.GetChild(0).gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear,
    "oncomplete", "DustActive", "oncompletetarget", gameObject));
        }
        else
        {
            iTween.ScaleTo(EatingFood[EatItem], iTween.Hash("x", 0f, "y", 0f, "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear,
    "oncomplete", "DustActive", "oncompletetarget", gameObject));
        }
        FoodEatAnimStart(EatItem);
        // Matches the 4 s shrink, so chewing stops when the food is gone.
        yield return new WaitForSeconds(4);
        FoodEatAnimStop(EatItem);
    }
    /// <summary>
    /// Grows the bubble to full size over 1 s and makes it clickable again.
    /// </summary>
    void ThinkingBubbleActive(int no)
    {
        ThinkingBubble[no].transform.DOScale(1, 1f);
        ThinkingBubble[no].GetComponent<tk2dButton>().enabled = true;
    }
    void FoodEatAnimStart(int no)
    {
        EatingAnim[no].GetComponent<Animator>().enabled = true;
        GameObject.Find("foodeat").GetComponent<AudioSource>().Play();
    }
    void FoodEatAnimStop(int no)
    {
        EatingAnim[no].GetComponent<Animator>().enabled = false;
        // Rebind returns the Animator to its default pose so the character does not freeze
        // mid-chew.
        EatingAnim[no].GetComponent<Animator>().Rebind();
        GameObject.Find("foodeat").GetComponent<AudioSource>().Stop();
    }
    /// <summary>
    /// Hides the plate, fades in the dust at the served table and enables the colliders on the dust
    /// and the cleaner. Each call adds one more dg component to the cleaner.
    /// </summary>
    void DustActive()
    {
        FoodPlate.SetActive(false);
        TableDust[SelectedItem].transform.GetComponent<SpriteRenderer>().DOFade(1, 1f);
        TableDust[SelectedItem].GetComponent<BoxCollider>().enabled = true;
        DustCleaner.transform.position = TableDust[SelectedItem].transform.position;
        DustCleaner.GetComponent<BoxCollider>().enabled = true;
        DustCleaner.AddComponent<dg>();
    }
    void DustCleanerWorkingComplete()
    {
        // Parks the cleaner at a fixed world position.
        DustCleaner.transform.position = new Vector3(927.3f, 250.7f, -89.76757f);
    }
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so the sound comes from one of "ha1", "ha2"
    /// or "ha3".
    /// </summary>
    void CharAnimHandling(int CharNo)
    {
        StartCoroutine(CharAnim(CharNo));
        GameObject.Find("ha" + Random.Range(1, 4)).GetComponent<AudioSource>().Play();
    }
    IEnumerator CharAnim(int CharNo)
    {
        // Yields 0 to 4. A value of 0 plays no tween; the button is only locked and unlocked.
        int selectAnim = Random.Range(0, 5);
        // Locked so repeated taps don't stack tweens. AnimErrorHandling unlocks it after 0.5 s,
        // while the tweens last 0.8 to 1 s.
        AllCharParent[CharNo].GetComponent<tk2dButton>().enabled = false;
        if (selectAnim == 1)
        {
            print("jumpAnimation");
            // The target is the child's current local position, so the child hops twice in place
            // (power 0.4, 0.8 s).
            AllCharParent[CharNo].transform.GetChild(0).transform.DOLocalJump(new Vector2(AllCharParent[CharNo].transform.GetChild(0).transform.localPosition.x, AllCharParent[CharNo].transform.GetChild(0).transform.localPosition.y), 0.4f, 2, 0.8f);
        }

        if (selectAnim == 2)
        {
            print("DOPunchScale Animation");
            AllCharParent[CharNo].transform.GetChild(0).transform.DOPunchScale(new Vector3(0.8f, 0.8f, 1f), 1f, 1, 0.4f);
        }

        if (selectAnim == 3)
        {
            print("DOShakeScale Animation");
            AllCharParent[CharNo].transform.GetChild(0).transform.DOShakeScale(1, 0.3f, 1, 45f);
        }

        if (selectAnim == 4)
        {
            print("DOPunchRotation Animation");
            // Rotates the grandchild, so only that inner part wobbles.
            AllCharParent[CharNo].transform.GetChild(0).transform.GetChild(0).transform.DOPunchRotation(new Vector3(0, 0, 10), 1, 3, 0.7f);
        }

        yield return new WaitForSeconds(0.5f);
        AnimErrorHandling(CharNo);
    }
    void AnimErrorHandling(int CharNo)
    {
        AllCharParent[CharNo].GetComponent<tk2dButton>().enabled = true;
    }
    void NextCharBubbleActive()
    {
    }
    /// <summary>
    /// Stores the character and then loads "Food" plus the number; for example, 3 loads "Food3".
    /// </summary>
    void LoadLevel(int no)
    {
        GameManager.Instance.ActiveChars = no;
        SceneManager.LoadScene("Food" + no);
    }
    /// <summary>
    /// Extra levels reuse the Food1 and Food2 scenes but record 7 and 8. On return, characters 7
    /// and 8 are served, and FoodStartEat shrinks only child 0 for them.
    /// </summary>
    void ExtraLevel1()
    {
        GameManager.Instance.ActiveChars = 7;
        SceneManager.LoadScene("Food1");
    }
    void ExtraLevel2()
    {
        GameManager.Instance.ActiveChars = 8;
        SceneManager.LoadScene("Food2");
    }
    /// <summary>
    /// Bounces "next" to a fixed position while the particles and two sounds play. When the move
    /// finishes, NextEffect adds rightarrow to it.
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
    /// <summary>
    /// Records which AdsObj entry the popup belongs to, so ScoreLocking can notify it after
    /// payment.
    /// </summary>
    public void WatchAdsPopOpen(int ObjNo)
    {
        _refAdsPopObj = AdsObj[ObjNo];
        WatchAdsPop.SetActive(true);
    }
    public void WatchAdsPopClose()
    {
        WatchAdsPop.SetActive(false);
    }
    /// <summary>
    /// Leaves _refAdsPopObj unchanged, so it still points at the last recorded object.
    /// </summary>
    public void WatchAdsPopOpenForCoin()
    {
        WatchAdsPop.SetActive(true);
    }
    /// <summary>
    /// Shares _refAdsPopObj with the ad popup. Whichever opened last decides what ScoreLocking
    /// notifies.
    /// </summary>
    public void ScorePopOpen(int ObjNo)
    {
        _refAdsPopObj = AdsObj[ObjNo];
        ScorePopUp.SetActive(true);
    }
    public void ScorePopClose()
    {
        ScorePopUp.SetActive(false);

    }
    void Back()
    {
        // Storing 0 makes the next Start of this scene skip the serving sequence.
        GameManager.Instance.ActiveChars = 0;
        SceneManager.LoadScene("MainMenu");
    }
    void Update()
    {

    }
}
