/*
 * Runs a meat-cooking scene. On start the Grid of meat buttons slides in, and each button springs
 * to full size and is enabled in turn. Picking a meat places a raw sprite over that button and
 * jumps it onto the pan, then shrinks and disables the buttons and slides the Grid away; that
 * slide's iTween completion calls StoveIn to arm the stove button. Turning the stove on plays the
 * frying animation and cross-fades the raw sprite into the baked one, after which ResetStove
 * brings in the plate and makes the baked meat draggable. BellComes, endscene, Back and
 * OnClickNext handle scoring, the closing effects and the return to the Selection scene.
 */
using System;
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;


#region < Class :: Food4 > 
public class Food4 : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, not Awake, so until this object's Start has run it is null or still
	/// refers to an earlier instance.
	/// </summary>
	public static Food4 instance;

	/// <summary>
	/// Indexed directly by the 1-based meat number given to SelectedMeat, and AllMeatbaked must
	/// line up with it element for element.
	/// </summary>
	public Sprite[] AllMeatUnbaked;

	public Sprite[] AllMeatbaked;

	/// <summary>
	/// Shows the raw meat; StoveOn fades it out while _refBakedMeat fades in.
	/// </summary>
	public GameObject _refMeat;

	public GameObject _refBakedMeat;

	public GameObject Grid;

	public GameObject CookingAnim;

	public GameObject TransparentLayer;

	public int ActiveFoodItem;

	#region  Start
	void Start()
	{
		instance = this;
		StartCoroutine (GridEffect());	
	}
	#endregion
									
	/// <summary>
	/// The 1 s wait after the layer appears lets the Grid's 1 s slide end before any button grows.
	/// Buttons start at 1.2 s and then every 0.5 s, so with four children the last one springs in
	/// at about 2.7 s after Start. Each button is enabled as its grow tween begins, and the item
	/// sound plays 0.5 s later.
	/// </summary>
	IEnumerator GridEffect()
	{
		iTween.MoveTo (Grid,iTween.Hash("x",0f,"y",-2.44f,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		yield return new WaitForSeconds (0.2f);
		TransparentLayer.SetActive (true);
		yield return new WaitForSeconds (1.0f);
		for (int i = 0; i < Grid.transform.childCount; i++) 
		{
			iTween.ScaleTo(Grid.transform.GetChild(i).gameObject,iTween.Hash("x",1f,"y",1f,"time",1.0f,"easetype",iTween.EaseType.spring,"oncomplete",string.Empty,"oncompletetarget",gameObject));
			Grid.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = true;
			yield return new WaitForSeconds (0.5f);
			GameObject.Find ("item").GetComponent<AudioSource> ().Play ();
		}
	}

	/// <summary>
	/// no is 1-based for the Grid (child no - 1) but is used unchanged for both sprite arrays, so
	/// no = 3 places the meat over child 2 and uses element 3 of each array. The choice is stored
	/// under the MeatType key in PlayerPrefs. The raw sprite stays hidden for 0.2 s after it is
	/// moved, then appears and jumps to local (-0.3, 0.066).
	/// </summary>
	IEnumerator SelectedMeat(int no)
	{
		print ("SelectedMeat::" + no);
		PlayerPrefs.SetInt ("MeatType",no);
		_refMeat.transform.localPosition = Grid.transform.GetChild (no - 1).transform.localPosition;
		_refMeat.GetComponent<SpriteRenderer> ().sprite = AllMeatUnbaked [no];
		_refBakedMeat.GetComponent<SpriteRenderer> ().sprite = AllMeatbaked [no];
		yield return new WaitForSeconds (0.2f);
		_refMeat.GetComponent<SpriteRenderer> ().enabled = true;
		_refMeat.transform.DOLocalJump (new Vector3 (-0.3f, 0.066f, 0), 1, 1, 1f);
		yield return new WaitForSeconds (0.1f);
		// The bound check sits in the loop condition, so the loop runs only when the Grid has at
		// least seven children; with fewer, no button is shrunk or disabled here.
		for (int i = 6; i > -1 && i < Grid.transform.childCount; i--) 
		{
			iTween.ScaleTo(Grid.transform.GetChild(i).gameObject,iTween.Hash("x",0f,"y",0f,"time",1.0f,"easetype",iTween.EaseType.easeInBack,"oncomplete",string.Empty,"oncompletetarget",gameObject));
			Grid.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = false;
			yield return new WaitForSeconds (0.3f);
			GameObject.Find ("item").GetComponent<AudioSource> ().Play ();
		}
		yield return new WaitForSeconds (0.5f);
		TransparentLayer.SetActive (false);
		// When the slide to y = -5 ends, StoveIn is called by name on this object, so the stove is
		// armed only after the Grid has left.
		iTween.MoveTo (Grid,iTween.Hash("x",0f,"y",-5f,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete","StoveIn","oncompletetarget",gameObject));
	}
	void StoveIn()
	{
		GameObject.Find ("stove-button-on").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("stove-button-on").AddComponent<SimpleScale>();
	}

	/// <summary>
	/// Stops any iTween on the stove button and disables the button before cooking starts. The 4 s
	/// wait matches the two 4 s fades, so the stove sprites swap once the meat looks fully baked,
	/// and ResetStove follows 0.5 s later.
	/// </summary>
	IEnumerator StoveOn()
	{
		iTween.Stop(GameObject.Find ("stove-button-on"));
		GameObject.Find ("stove-button-on").GetComponent<tk2dButton> ().enabled = false;
		CookingAnim.GetComponent<Animator> ().enabled = true;
		GameObject.Find ("frying").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		_refBakedMeat.transform.GetComponent<SpriteRenderer> ().DOFade (1f, 4f);
		_refMeat.transform.GetComponent<SpriteRenderer> ().DOFade (0f, 4f);
		yield return new WaitForSeconds (4f);
		GameObject.Find ("stove-button-on").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("stove-button-off").GetComponent<SpriteRenderer> ().enabled = true;
		Invoke ("ResetStove", 0.5f);
	}
	/// <summary>
	/// Undoes the cooking state: animation off, frying sound stopped, cooking sprite cleared, stove
	/// sprites swapped back. It then bounces plate-big in to local (4.78, -0.34) and hands over to
	/// AddDragBakedMeat.
	/// </summary>
	void ResetStove()
	{
		print ("reset");
		CookingAnim.GetComponent<Animator> ().enabled = false;
		GameObject.Find ("frying").GetComponent<AudioSource> ().Stop ();
		CookingAnim.GetComponent<SpriteRenderer> ().sprite = null;
		iTween.MoveTo(GameObject.Find ("plate-big"),iTween.Hash("x",4.78f,"y",-0.34f,"time",1.0f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		GameObject.Find ("stove-button-off").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("stove-button-on").GetComponent<SpriteRenderer> ().enabled = true;
		AddDragBakedMeat ();
	}
	void AddDragBakedMeat()
	{
		GameObject.Find ("taskcomplt").transform.position = _refBakedMeat.transform.position;
		GameObject.Find ("taskcomplt").GetComponent<ParticleSystem> ().Play (); 
		// Random.Range with ints excludes its upper bound, so one of random1 to random14 plays.
		GameObject.Find ("random"+UnityEngine.Random.Range(1,15)).GetComponent<AudioSource> ().Play (); 
		// dg and SimpleScale go onto the baked meat only once cooking is over.
		_refBakedMeat.AddComponent<dg>();
		_refBakedMeat.AddComponent<SimpleScale>();
	}
	/// <summary>
	/// Awards 10 points at the baked meat's position one second after starting, then jumps
	/// BellParent to local (-3.7, 0). The particles and voices follow 0.8 s later, near the end of
	/// the 1 s jump.
	/// </summary>
	public IEnumerator BellComes()
	{
		yield return new WaitForSeconds (1f);
		ScoreHandling.instance.AddScore (10,_refBakedMeat.transform);
		GameObject.Find("BellParent").transform.DOLocalJump (new Vector3 (-3.7f, 0f, 0), 1, 1, 1f); 
		yield return new WaitForSeconds (0.8f);
		GameObject.Find ("sceneend").GetComponent<ParticleSystem> ().Play (); 
		GameObject.Find ("random"+UnityEngine.Random.Range(1,15)).GetComponent<AudioSource> ().Play ();
		// Plays one of v1 to v10, since the upper bound 11 is excluded.
		GameObject.Find ("v"+UnityEngine.Random.Range(1,11)).GetComponent<AudioSource> ().Play ();
	}
	public void endscene()
	{
		// Bounces next to (8.91, -1.14) while the subpar particles and both task sounds start
		// together.
		iTween.MoveTo (GameObject.Find("next"), iTween.Hash ("x", 8.91f, "y", -1.14f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		GameObject.Find ("subpar").GetComponent<ParticleSystem> ().Play (); 
		GameObject.Find ("task5").GetComponent<AudioSource> ().Play (); 
		GameObject.Find ("task4").GetComponent<AudioSource> ().Play (); 
	}

	//Extra

	#region Effects n Sounds
	void NextEffect()
	{
		GameObject.Find ("next").AddComponent<rightarrow>();
	}
	#endregion
	void Back()
	{
		// ActiveChars is reset to 0 before Selection loads.
		GameManager.Instance.ActiveChars = 0;
		SceneManager.LoadScene ("Selection");

	}
	IEnumerator OnClickNext()
	{
		GameObject.Find ("mid").transform.DOPunchRotation (new Vector3 (0, 0, 10f), 1f, 3, 0.7f);
		// The 1 s wait equals the punch's duration, so mid finishes shaking before the scene
		// changes.
		yield return new WaitForSeconds (1f);
		SceneManager.LoadScene ("Selection");
	}
	#region   Update
	void Update () 
	{
	
	}
	#endregion

}
#endregion
