/*
 * Drives a drink-making scene as a chain of timed steps: the jug and milk jump in, milk is poured,
 * a grid of fruit buttons appears, the chosen fruit is blended, the drink is poured into the
 * glass, and a score, bell and sounds finish it. Each step starts the next through Invoke, a
 * coroutine, or an iTween oncomplete that names a method on this object, so those strings must
 * match the method names. SelectFruitNo, set when a fruit is chosen, is the shared state that
 * picks the mix animation and shake particles used later, and it is 1-based. Scene objects are
 * fetched by name with GameObject.Find, so every step depends on those names existing.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Food2 : MonoBehaviour
{

	/// <summary>
	/// Set in Start so other scripts can reach the running controller; if several Food2 objects
	/// start, the last one wins.
	/// </summary>
	public static Food2 instance;

	public Sprite[] JugFruit;
	public Sprite[] GlassShake;

	public GameObject Grid,ObjGlassParent,ObjJug,ObjMilk,_refFruit,_refGlassShake,TransparentLayer;
	/// <summary>
	/// Both arrays are indexed with SelectFruitNo minus one, so they need one entry per fruit
	/// button, in button order.
	/// </summary>
	public GameObject[] MixAnim,ShakePar;

	/// <summary>
	/// Stays 0 until SelectFruit runs, so JugOn, ResetJug or GlassWrokingComplete called before a
	/// selection would index with -1.
	/// </summary>
	public int SelectFruitNo;

	// Use this for initialization
	void Start ()
	{
		instance = this;
		JugAndMilk();
	}

	void JugAndMilk()
	{
		GameObject.Find("show").GetComponent<AudioSource>().Play();
		GameObject.Find("hide").GetComponent<AudioSource>().Play();

		ObjJug.transform.DOLocalJump(new Vector3(-4.831f,0.838f,0),1,1,1,false);
		ObjMilk.transform.DOLocalJump(new Vector3(2.449f,0.917f,0), 1, 1, 1, false);
		// The two-second delay lets the one-second jumps land before dg is added to the milk.
		Invoke("AddDgMilk",2);
	}
	void AddDgMilk()
	{
		ObjMilk.AddComponent<dg>();
	}
	/// <summary>
	/// The milkmask move has its own one-second delay and lasts five seconds, while the particles
	/// stop after three. The cap and carton then rotate back, and the carton leaves to the right;
	/// its oncomplete names GridEffect.
	/// </summary>
	public IEnumerator JugWrokingComplete()
	{
		
		yield return new WaitForSeconds(1);
		GameObject.Find("milkpar").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("milkmask"), iTween.Hash("x", -4.814f, "y", 5.17f, "time", 5f, "delay", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		yield return new WaitForSeconds(3);
		GameObject.Find("milkpar").GetComponent<ParticleSystem>().Stop();
		iTween.RotateTo(GameObject.Find("jugcap"),iTween.Hash("z",0f,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		iTween.RotateTo(ObjMilk,iTween.Hash("z",0f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		yield return new WaitForSeconds(1);
		iTween.MoveTo(ObjMilk, iTween.Hash("x", 9.82f, "y", 0.917f, "time", 1f, "delay", 0.0f, "easetype", iTween.EaseType.linear, "oncomplete", "GridEffect", "oncompletetarget", gameObject));
	}
	IEnumerator GridEffect()
	{
		iTween.MoveTo(Grid, iTween.Hash("x", 0f, "y", -2.44f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		yield return new WaitForSeconds(0.2f);
		TransparentLayer.SetActive(true);
		yield return new WaitForSeconds(1);
		// Each button is enabled as soon as its grow tween starts, and the buttons are spaced half
		// a second apart, so five children take about 2.5 seconds.
		for(int i=0;i<Grid.transform.childCount;i++)
		{
			iTween.ScaleTo(Grid.transform.GetChild(i).gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.spring, "oncomplete", string.Empty, "oncompletetarget", gameObject));
			Grid.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = true;
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("item").GetComponent<AudioSource>().Play();
		}
		// The jug keeps its collider, rigidbody and JugTriger until every button has been shown.
		JugFree();
	}
	void JugFree()
	{
		Destroy(ObjJug.GetComponent<BoxCollider> ());
		Destroy(ObjJug.GetComponent<Rigidbody> ());
		Destroy(ObjJug.GetComponent<JugTriger> ());
	}

	/// <summary>
	/// no is 1-based: no=3 stores 3 under ShakeType, shows JugFruit[2], and later selects
	/// MixAnim[2] and ShakePar[2].
	/// </summary>
	IEnumerator SelectFruit(int no)
	{
		SelectFruitNo = no;

		PlayerPrefs.SetInt("ShakeType", no);
		_refFruit.GetComponent<SpriteRenderer>().sprite = JugFruit[no-1];
		GameObject.Find("taskcomplt").transform.position = _refFruit.transform.position;
		GameObject.Find("taskcomplt").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.5f);


		// Hides children from index 4 down to 0, 0.3 seconds apart. The bound check is part of the
		// loop condition, so the loop runs only when Grid has at least five children, and children
		// past index 4 are left as they are.
		for(int i=4;i>-1 && i<Grid.transform.childCount;i--)
		{
			iTween.ScaleTo(Grid.transform.GetChild(i).gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeInBack, "oncomplete", string.Empty, "oncompletetarget", gameObject));
			Grid.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = false;
			yield return new WaitForSeconds(0.3f);
			GameObject.Find("item").GetComponent<AudioSource>().Play();
		}
		yield return new WaitForSeconds(0.5f);
		TransparentLayer.SetActive(false);
		// The grid slides down out of view, and its oncomplete calls JugIn, which arms the off
		// button.
		iTween.MoveTo(Grid, iTween.Hash("x", 0f, "y", -5f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "JugIn", "oncompletetarget", gameObject));
	}
	void JugIn()
	{
		GameObject.Find("btnoff").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("btnoff").AddComponent<SimpleScale>();
	}
	IEnumerator JugOn()
	{
		// Stops any iTween tween running on the button before its sprites are swapped for the on
		// state.
		iTween.Stop (GameObject.Find("btnoff"));
		GameObject.Find("blender").GetComponent<AudioSource>().Play();

		MixAnim[SelectFruitNo-1].GetComponent<Animator>().enabled = true;
		print("animNo::" + MixAnim[SelectFruitNo-1]);
		GameObject.Find("btnon").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("btnoff").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("btnoff").GetComponent<tk2dButton>().enabled = false;
			
			

		// The blender runs for 4 seconds, and ResetJug follows half a second later, so the sound
		// lasts about 4.5 seconds.
		yield return new WaitForSeconds(4);
		Invoke("ResetJug",0.5f);
	}
	void ResetJug()
	{
		print("reset");
		GameObject.Find("blender").GetComponent<AudioSource>().Stop();
		MixAnim[SelectFruitNo-1].GetComponent<Animator>().enabled = false;
		// The glass drops in with a bounce, and AddDragJug makes the jug draggable once it lands.
		iTween.MoveTo(ObjGlassParent, iTween.Hash("x", 0f, "y", -0.74f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "AddDragJug", "oncompletetarget", gameObject));
		GameObject.Find("btnon").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("btnoff").GetComponent<SpriteRenderer>().enabled = true;
	}
	void AddDragJug()
	{
		ObjJug.AddComponent<dg>();
		ObjJug.AddComponent<SimpleScale>();
	}
	/// <summary>
	/// Same sequence as the milk pour, but for the glass. The chosen fruit's particles run for 3
	/// seconds while glassmask rises, then task-complete particles play at the glass. The jug
	/// rotates back and leaves, and its oncomplete names GlassJumpTray.
	/// </summary>
	public IEnumerator GlassWrokingComplete()
	{
		yield return new WaitForSeconds(1);
		print("GlassShakNo::" + ShakePar[SelectFruitNo-1]);
		ShakePar[SelectFruitNo-1].GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("glassmask"), iTween.Hash("x", -0.2f, "y", 4.76f, "time", 5f, "delay", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));

		yield return new WaitForSeconds(3);
		ShakePar[SelectFruitNo-1].GetComponent<ParticleSystem>().Stop();
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("taskcomplt").transform.position = ObjGlassParent.transform.position;
		GameObject.Find("taskcomplt").GetComponent<ParticleSystem>().Play();
		iTween.RotateTo(ObjJug,iTween.Hash("z",0f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		yield return new WaitForSeconds(1);
		iTween.MoveTo(ObjJug, iTween.Hash("x", 9.82f, "y", 0.917f, "time", 1f, "delay", 0.0f, "easetype", iTween.EaseType.linear, "oncomplete", "GlassJumpTray", "oncompletetarget", gameObject));
	}
	void GlassJumpTray()
	{
		ObjGlassParent.transform.DOLocalJump(new Vector3(4.99f, 0, 0), 1, 1, 1, false);
		StartCoroutine(BellComes());
	}

	/// <summary>
	/// Makes the milk draggable again and switches the glass from its Food1TrrigerStay component to
	/// Food1Trrigerhiting.
	/// </summary>
	public void AddDragTeaBag()
	{
		ObjMilk.AddComponent<dg>();
		ObjMilk.AddComponent<SimpleScale>();
		ObjGlassParent.GetComponent<Food1TrrigerStay>().enabled=false;
		ObjGlassParent.GetComponent<Food1Trrigerhiting>().enabled=true;
	}
	public void AddDragReadyCup()
	{
		ObjGlassParent.AddComponent<dg>();
		ObjGlassParent.AddComponent<SimpleScale>();
		
	}
	public IEnumerator BellComes()
	{
		yield return new WaitForSeconds(1);
		// Awards 10 points at the glass position, a second after the glass starts its jump to the
		// tray.
		ScoreHandling.instance.AddScore(10,ObjGlassParent.transform);
		GameObject.Find("BellParent").transform.DOLocalJump(new Vector3(0, 0, 0), 1, 1, 1, false);
		yield return new WaitForSeconds(0.8f);
		GameObject.Find("sceneend").GetComponent<ParticleSystem>().Play();
		// Random.Range with int arguments excludes the upper bound, so this picks random1 to
		// random14 and v1 to v10.
		GameObject.Find("random" + Random.Range(1, 15)).GetComponent<AudioSource>().Play();
		GameObject.Find("v" + Random.Range(1, 11)).GetComponent<AudioSource>().Play();
	}
	public void endscene()
	{
		// This move has no oncomplete, so the rightarrow effect is added only through NextEffect.
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",8.91f,"y",-1.14f,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		GameObject.Find("subpar").GetComponent<ParticleSystem>().Play();	
		GameObject.Find("task5").GetComponent<AudioSource>().Play();
		GameObject.Find("task4").GetComponent<AudioSource>().Play();
	}
	void NextEffect()
	{
		GameObject.Find("next").AddComponent<rightarrow>();
	}
	void Back()
	{
		// Clears ActiveChars before returning to the Selection scene.
		GameManager.Instance.ActiveChars=0;
		SceneManager.LoadScene("Selection");
	}
	IEnumerator OnClickNext()
	{
		GameObject.Find("mid").transform.DOPunchRotation(new Vector3(0, 0, 10), 1, 3, 0.7f);
		// The one-second wait lets the punch rotation play before the scene changes.
		yield return new WaitForSeconds(1);
		SceneManager.LoadScene("Selection");
	}
	void Update () {
		
	}
	
}
