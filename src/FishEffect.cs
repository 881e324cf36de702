/*
 * Animates a pair of fish sprites for as long as the object lives. Two coroutines take turns
 * showing ObjFish1 or ObjFish2 every 0.2–0.6 s, which gives a two-frame flicker. At the same time,
 * iTween moves FishParent back and forth between local x 2981 and 3175. Each leg's oncomplete
 * starts the other leg, and the sprites are flipped on the 3175 leg. endscene is a separate finish
 * effect that slides "next" in and adds rightarrow when the slide ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class FishEffect : MonoBehaviour
{
	public GameObject ObjFish1, ObjFish2, FishParent;

	void Start()
	{

		StartCoroutine(Fish1());
		MovementObj1();
	}
	void MovementObj1()
    {

		ObjFish1.GetComponent<SpriteRenderer>().flipX = false;
		ObjFish2.GetComponent<SpriteRenderer>().flipX = false;
		// The oncomplete calls MovementObj2 by name on this gameObject, so the two methods
		// ping-pong forever; time (3.5–4 s) and delay (0.5–1 s) are re-rolled on every leg.
		iTween.MoveTo(FishParent, iTween.Hash("x", 2981.0f, "y", -155.3f, "time", Random.Range(3.5f, 4f), "delay", Random.Range(0.5f, 1.0f), "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MovementObj2", "oncompletetarget", gameObject));
	}
	void MovementObj2()
	{
		ObjFish1.GetComponent<SpriteRenderer>().flipX = true;
		ObjFish2.GetComponent<SpriteRenderer>().flipX = true;
		iTween.MoveTo(FishParent, iTween.Hash("x", 3175.0f, "y", -155.3f, "time", Random.Range(3.5f, 4f), "delay", Random.Range(0.5f, 1.0f), "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MovementObj1", "oncompletetarget", gameObject));
	}
	IEnumerator Fish1()
	{
		ObjFish1.SetActive(false);
		ObjFish2.SetActive(true);
		yield return new WaitForSeconds(Random.Range(0.2f, 0.6f));
		// Fish1 and Fish2 start each other, so every swap waits a freshly rolled interval and the
		// flicker never ends while the object is active.
		StartCoroutine(Fish2());
	}
	IEnumerator Fish2()
	{

		ObjFish1.SetActive(true);
		ObjFish2.SetActive(false);
		yield return new WaitForSeconds(Random.Range(0.2f, 0.6f));
		StartCoroutine(Fish1());
	}

	public void endscene()
	{
		// The bounce ends in a call to NextEffect on this object by name.
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 8.91f, "y", -1.14f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "NextEffect", "oncompletetarget", gameObject));
		GameObject.Find("subpar").GetComponent<ParticleSystem>().Play();
		GameObject.Find("task5").GetComponent<AudioSource>().Play();
		GameObject.Find("task4").GetComponent<AudioSource>().Play();
	}
	void NextEffect()
	{
		// rightarrow is added only after the slide has finished.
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
