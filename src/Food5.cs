/*
 * Runs a pizza-building scene. PizzaParent bounces in and the topping buttons under FoodBtnParent
 * grow in, but only the first is enabled and set jumping. Each pick through SelectedFood shows the
 * matching PizzaItem on the pizza, retires that button and activates the next one, so toppings are
 * added in a fixed order. After the sixth pick all buttons shrink and PizzaParent becomes
 * draggable. OvenStart and OvenStop then bake it for 5 s, retag it and make it draggable again,
 * and BellComes, endscene, Back and OnClickNext handle scoring, the closing effects and the return
 * to Selection.
 */
using System;
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;


#region < Class :: Food5 > 
	public class Food5 : MonoBehaviour {

	public static Food5 instance;

	/// <summary>
	/// Indexed by the 1-based topping number from SelectedFood, so elements 1 to 6 pair with
	/// buttons 0 to 5 and SelectedFood never uses element 0.
	/// </summary>
	public GameObject[] PizzaItem;

	public GameObject FoodBtnParent;

	public GameObject PizzaParent;

	public GameObject PizzaParent2;

	public GameObject Oven;

	public GameObject TransparentLayer;

	#region  Start
		void Start()
		{
			instance = this;			
			StartCoroutine (StartEffect());
		}
		#endregion				


	/// <summary>
	/// The 2 s wait covers PizzaParent's 1 s delay plus its 1 s bounce before any button appears.
	/// Every button grows, but only child 0 is enabled here.
	/// </summary>
	IEnumerator StartEffect()
	{
		iTween.MoveTo (PizzaParent, iTween.Hash ("x", -0.24f, "y", -0.87f, "time",1.0f,"delay",1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		yield return new WaitForSeconds (2f);
		AddEffectandActiveFood (0);
		for (int i = 0; i < FoodBtnParent.transform.childCount; i++) 
		{
			iTween.ScaleTo(FoodBtnParent.transform.GetChild(i).gameObject,iTween.Hash("x",1f,"y",1f,"time",1.0f,"easetype",iTween.EaseType.spring,"oncomplete",string.Empty,"oncompletetarget",gameObject));
			yield return new WaitForSeconds (0.3f);
			GameObject.Find ("item").GetComponent<AudioSource> ().Play ();
		}

	}

	/// <summary>
	/// no is a 0-based child index. loopJumping marks the active button, and enabling its
	/// tk2dButton lets it be pressed.
	/// </summary>
	void AddEffectandActiveFood(int no)
	{
		print ("AddEffectandActiveFood::" + no);
		FoodBtnParent.transform.GetChild (no).gameObject.AddComponent<loopJumping> ();
		FoodBtnParent.transform.GetChild (no).gameObject.GetComponent<tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// no is 1-based: it retires child no - 1 and, unless this is the last topping (6), activates
	/// child no, the next button. For no = 2, child 1 loses loopJumping and its button,
	/// PizzaItem[2] appears under PizzaParent, child 2 starts jumping, and the topping jumps to
	/// local (0.102, 0.155).
	/// </summary>
	IEnumerator SelectedFood(int no)
	{
		print ("selected food::" + no);
		Destroy (FoodBtnParent.transform.GetChild (no - 1).gameObject.GetComponent<loopJumping> ());
		FoodBtnParent.transform.GetChild (no - 1).gameObject.GetComponent<tk2dButton> ().enabled = false;
		PizzaItem [no].GetComponent<SpriteRenderer> ().enabled = true;
		// Reparenting before the jump makes the DOLocalJump targets below local to PizzaParent,
		// and the topping then moves with PizzaParent.
		PizzaItem [no].transform.parent = PizzaParent.transform;
		GameObject.Find ("random"+UnityEngine.Random.Range(1,15)).GetComponent<AudioSource> ().Play (); 
		if (no != 6) 
		{
			FoodBtnParent.transform.GetChild (no).gameObject.GetComponent<tk2dButton> ().enabled = true;
			AddEffectandActiveFood (no);
		}
		if (no == 1) {
			PizzaItem [no].transform.DOLocalJump (new Vector3 (0.068f, 0.121f, 0), 2, 1, 1f); 
		}
		if (no == 2) {
			PizzaItem [no].transform.DOLocalJump (new Vector3 (0.102f, 0.155f, 0), 2, 1, 1f); 
		}
		if (no == 3) {
			PizzaItem [no].transform.DOLocalJump (new Vector3 (0.068f, 0.114f, 0), 2, 1, 1f);
		}
		if (no == 4) {
			PizzaItem [no].transform.DOLocalJump (new Vector3 (0.061f, 0.141f, 0), 2, 1, 1f); 
		}
		if (no == 5) {
			PizzaItem [no].transform.DOLocalJump (new Vector3 (0.041f, 0.134f, 0), 2, 1, 1f);
		}
		// The last topping also starts PizzaItemSelected, which clears away the buttons.
		if (no == 6) {
			PizzaItem [no].transform.DOLocalJump (new Vector3 (0.064f, 0.127f, 0), 2, 1, 1f); 
			StartCoroutine (PizzaItemSelected());
		}
		// After 0.8 s, near the end of the 1 s jump, the taskcomplt particles play at PizzaParent.
		yield return new WaitForSeconds (0.8f);
		GameObject.Find ("taskcomplt").transform.position = PizzaParent.transform.position;
		GameObject.Find ("taskcomplt").GetComponent<ParticleSystem> ().Play (); 
	}
	IEnumerator PizzaItemSelected()
	{
		// The bound check is in the loop condition, so the loop runs only if FoodBtnParent has at
		// least six children; it then handles children 5 down to 0.
		for (int i = 5; i > -1 && i < FoodBtnParent.transform.childCount; i--) 
		{
			print ("i::" + i);
			iTween.ScaleTo(FoodBtnParent.transform.GetChild(i).gameObject,iTween.Hash("x",0f,"y",0f,"time",1.0f,"easetype",iTween.EaseType.easeInBack,"oncomplete",string.Empty,"oncompletetarget",gameObject));
			FoodBtnParent.transform.GetChild (i).gameObject.GetComponent<tk2dButton> ().enabled = false;
			yield return new WaitForSeconds (0.3f);
			GameObject.Find ("item").GetComponent<AudioSource> ().Play ();
		}
		// The 2 s pause follows the last shrink, and only after it does PizzaParent become
		// draggable.
		yield return new WaitForSeconds (2f);
		AddDragPizzaParent ();
	}
	void AddDragPizzaParent()
	{
		PizzaParent.AddComponent<dg>();
		PizzaParent.AddComponent<SimpleScale>();
	}
	/// <summary>
	/// Swaps in the closed door and starts the oven sound; OvenStop runs 5 s later through Invoke.
	/// </summary>
	public void OvenStart()
	{
		GameObject.Find ("open-door").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("closed-door").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("ovensound").GetComponent<AudioSource> ().Play(); 
		Invoke ("OvenStop", 5f);
	}
	void OvenStop()
	{
		GameObject.Find ("ovensound").GetComponent<AudioSource> ().Stop(); 
		GameObject.Find ("closed-door").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("open-door").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("open-door").GetComponent<SpriteRenderer> ().sortingOrder = 49;
		// GameObject.Find below matches by name, so the object named tray moves; this new tag does
		// not decide which one.
		PizzaParent.tag = "tray";
		// Slides tray to local (-0.24, -0.96) after a 1 s delay, at the same x that StartEffect
		// gave PizzaParent.
		iTween.MoveTo (GameObject.Find ("tray"), iTween.Hash ("x", -0.24f, "y", -0.96f, "time",1.0f,"delay", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		// Runs after baking, so PizzaParent is made draggable a second time.
		AddDragPizzaParent ();
	}
	public void endscene()
	{
		// Bounces next to (8.91, -1.14) while the subpar particles and both task sounds start at
		// once.
		iTween.MoveTo (GameObject.Find("next"), iTween.Hash ("x", 8.91f, "y", -1.14f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		GameObject.Find ("subpar").GetComponent<ParticleSystem> ().Play (); 
		GameObject.Find ("task5").GetComponent<AudioSource> ().Play (); 
		GameObject.Find ("task4").GetComponent<AudioSource> ().Play (); 
	}
	/// <summary>
	/// Awards 10 points at PizzaParent one second in, then jumps BellParent to local (5.03, 0). The
	/// particles, one of random1 to random14 and one of v1 to v10 follow 0.8 s later.
	/// </summary>
	public IEnumerator BellComes()
	{
		yield return new WaitForSeconds (1f);
		ScoreHandling.instance.AddScore (10,PizzaParent.transform);
		GameObject.Find("BellParent").transform.DOLocalJump (new Vector3 (5.03f, 0f, 0), 1, 1, 1f);
		yield return new WaitForSeconds (0.8f);
		GameObject.Find ("sceneend").GetComponent<ParticleSystem> ().Play (); 
		GameObject.Find ("random"+UnityEngine.Random.Range(1,15)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("v"+UnityEngine.Random.Range(1,11)).GetComponent<AudioSource> ().Play ();
	}
	//Extra

	#region Effects n Sounds
	void NextEffect()
	{
		GameObject.Find ("next").AddComponent<rightarrow>();
	}
	IEnumerator OnClickNext()
	{
		GameObject.Find ("mid").transform.DOPunchRotation (new Vector3 (0, 0, 10f), 1f, 3, 0.7f);
		// The 1 s wait equals the punch's duration, so mid finishes shaking before Selection
		// loads.
		yield return new WaitForSeconds (1f);
		SceneManager.LoadScene ("Selection");
	}
	void Back()
	{
		// ActiveChars is reset to 0 before returning to Selection.
		GameManager.Instance.ActiveChars = 0;
		SceneManager.LoadScene ("Selection");

	}
	#endregion
	#region   Update
	void Update () 
	{
	
	}
	#endregion

}
#endregion
