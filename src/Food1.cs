/*
 * Runs a tea-making sequence in one scene and exposes itself through the static instance so the
 * cup trigger scripts can start its coroutines. GridEffect brings in a grid of buttons. SelectCup
 * stores the chosen cup in PlayerPrefs, swaps the cup sprites, clears the grid and moves on to
 * CattleIn. After that, steps advance through iTween oncomplete callbacks, Invoke, and coroutines
 * started by Food1TrrigerStay and Food1Trrigerhiting: ObjCattle is switched on, dragged to the
 * cup, pours and leaves, then the tea bag and the finished cup become draggable, and BellComes
 * plays the ending. Many objects are found by name, so those names must exist in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tk2dRuntime.TileMap;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
public class Food1 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start; if several Food1 exist, the last one to start is the one other scripts
    /// reach.
    /// </summary>
    public static Food1 instance;
    public Sprite[] CupBottom, CupUpper;
    public GameObject Grid, ObjCupParent, ObjCattle, ObjTeaBag, ObjTeaBagCup, TransparentLayer;

    void Start()
    {
        instance = this;
        StartCoroutine(GridEffect());
    }

    /// <summary>
    /// no is 1-based: no 1 uses CupBottom[0] and CupUpper[0], and no 0 throws an index error.
    /// </summary>
    IEnumerator SelectCup(int no)
    {
        PlayerPrefs.SetInt("CupType", no);

        // Children 1 and 2 of ObjCupParent hold the bottom and upper sprites.
        ObjCupParent.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = CupBottom[no - 1];
        ObjCupParent.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = CupUpper[no - 1];

        iTween.MoveTo(ObjCupParent, iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "", "oncompletetarget", gameObject));

        // Runs from child 5 down to 0. With 8 children only children 5..0 shrink; with 4 children,
        // i = 5 fails i < 4 at once and nothing shrinks.
        for (int i = 5; i > -1 && i < Grid.transform.childCount; i--)
        {
            iTween.ScaleTo(Grid.transform.GetChild(i).gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "", "oncompletetarget", gameObject));

            // Disabling each button as it shrinks blocks a second pick during the 0.3 s steps.
            Grid.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = false;

            yield return new WaitForSeconds(0.3f);
            GameObject.Find("item").GetComponent<AudioSource>().Play();
        }

        yield return new WaitForSeconds(.5f);
        TransparentLayer.SetActive(false);
        // The grid's slide down to y -5 ends in CattleIn.
        iTween.MoveTo(Grid, iTween.Hash("x", 0f, "y", -5f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "CattleIn", "oncompletetarget", gameObject));
    }
    IEnumerator GridEffect()
    {
        iTween.MoveTo(Grid, iTween.Hash("x", 0f, "y", -2.44f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", gameObject));
        yield return new WaitForSeconds(0.2f);
        // TransparentLayer stays active until SelectCup hides it.
        TransparentLayer.SetActive(true);

        yield return new WaitForSeconds(1f);
        // Buttons grow one at a time, 0.5 s apart, and each becomes clickable as it appears.
        for (int i = 0; i < Grid.transform.childCount; i++)
        {
            iTween.ScaleTo(Grid.transform.GetChild(i).gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.spring, "oncomplete", "", "oncompletetarget", gameObject));
            Grid.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("item").GetComponent<AudioSource>().Play();
        }
    }

    void CattleIn()
	{
		// DOTween jump to local (4.32, 0.71), power 2, two jumps over 1 s.
		ObjCattle.transform.DOLocalJump(new Vector3(4.32f, 0.71f, 0), 2f, 2, 1);
		GameObject.Find("btnon").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("btnon").AddComponent<SimpleScale>();
		GameObject.Find("show").GetComponent<AudioSource>().Play();
	}

	void CattleOn()
	{
		// Stops any iTween on btnon, such as the scaling started in CattleIn, before its sprite is
		// swapped for btnoff.
		iTween.Stop(GameObject.Find("btnon"));
		ObjCattle.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
		ObjCattle.transform.DOPunchRotation(new Vector3(0, 0, 10f), 4f, 3, 1f);
		GameObject.Find("btnon").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("btnon").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("btnoff").GetComponent<SpriteRenderer>().enabled = true;
		// Called by name after 3 s; ResetCattle stops the particles, restores the sprites and only
		// then makes ObjCattle draggable.
		Invoke("ResetCattle", 3);
	}
	void ResetCattle()
	{
		ObjCattle.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
		GameObject.Find("btnoff").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("btnon").GetComponent<SpriteRenderer>().enabled = true;
		AddDragCattle();
	}
	void AddDragCattle()
	{

		// Food1TrrigerStay removes this dg again when ObjCattle enters the cup.
		ObjCattle.AddComponent<dg>();

	}
	/// <summary>
	/// Takes about 6.9 s in total (1 + 0.4 + 4 + 0.5 + 1): tilt to 30°, pour particles and cupsteam
	/// while "tea" scales up over 4 s, stop, then tilt back, which calls TeaCupFull.
	/// </summary>
	public IEnumerator CattleWorking()
	{
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(instance.ObjCattle, iTween.Hash("z", 30f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", gameObject));
		yield return new WaitForSeconds(.4f);
		ObjCattle.gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

		GameObject.Find("cupsteam").GetComponent<ParticleSystem>().Play();

		iTween.ScaleTo(GameObject.Find("tea"), iTween.Hash("x", 1f, "y", 1f, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", gameObject));
		yield return new WaitForSeconds(4f);
		ObjCattle.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
		GameObject.Find("cupsteam").GetComponent<ParticleSystem>().Stop();
		yield return new WaitForSeconds(.5f);
		iTween.RotateTo(instance.ObjCattle, iTween.Hash("z", 0f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.linear, "oncomplete", "TeaCupFull", "oncompletetarget", gameObject));
	}
	void TeaCupFull()
	{
		// The shared taskcomplt effect is moved onto the cup before it plays.
		GameObject.Find("taskcomplt").transform.position = ObjCupParent.transform.position;
		GameObject.Find("taskcomplt").GetComponent<ParticleSystem>().Play();
		GameObject.Find("hide").GetComponent<AudioSource>().Play();
		// ObjCattle leaves to x 30, and the tea bag stage starts only when that move ends.
		iTween.MoveTo(instance.ObjCattle, iTween.Hash("x", 30f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "AddDragTeaBag", "oncompletetarget", gameObject));

	}
	public void AddDragTeaBag()
	{
		ObjTeaBag.AddComponent<dg>();
		ObjTeaBag.AddComponent<SimpleScale>();

		// Switches which cup trigger script is enabled for the tea bag stage.
		ObjCupParent.GetComponent<Food1TrrigerStay>().enabled = false;
		ObjCupParent.GetComponent<Food1Trrigerhiting>().enabled = true;
	}
	/// <summary>
	/// Started by Food1Trrigerhiting once the tea bag lands.
	/// </summary>
	public IEnumerator AddDragReadyCup()
	{
		yield return new WaitForSeconds(1f);
		ObjCupParent.AddComponent<dg>();
		ObjCupParent.AddComponent<SimpleScale>();
	}
	public IEnumerator BellComes()
	{
		yield return new WaitForSeconds(1f);
		GameObject.Find("BellParent").transform.DOLocalJump(new Vector3(0, 0, 0), 1f, 1, 1);
		yield return new WaitForSeconds(.8f);
		GameObject.Find("sceneend").GetComponent<ParticleSystem>().Play();
		// The int Random.Range excludes its upper bound, so this picks random1–random14 and
		// v1–v10; each must exist.
		GameObject.Find("random" + (Random.Range(1, 15))).GetComponent<AudioSource>().Play();
		GameObject.Find("v" + (Random.Range(1, 11))).GetComponent<AudioSource>().Play();
	}

	void Back()
    {
		// ActiveChars is reset before returning to Selection.
		GameManager.Instance.ActiveChars = 0;
		SceneManager.LoadScene("Selection");
	}

	public void endscene()
	{
		// oncomplete is empty, so this slide does not call NextEffect.
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 8.91f, "y", -1.14f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "", "oncompletetarget", gameObject));
		GameObject.Find("subpar").GetComponent<ParticleSystem>().Play();
		GameObject.Find("task5").GetComponent<AudioSource>().Play();
		GameObject.Find("task4").GetComponent<AudioSource>().Play();
	}
	void NextEffect()
	{
		GameObject.Find("next").AddComponent<rightarrow>();
	}
	IEnumerator OnClickNext()
    {
		GameObject.Find("mid").transform.DOPunchRotation(new Vector3(0, 0, 10f), 1f, 3, .7f);
		yield return new WaitForSeconds(1f);
		// The load waits 1 s so the punch on "mid" can play.
		SceneManager.LoadScene("Selection");
	}
	void Update()
	{
	}
}
