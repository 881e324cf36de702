/*
 * Runs a burger-building scene followed by a drink choice. Food buttons are armed one at a time,
 * each tap stacks the matching ingredient on the burger, and the sixth tap finishes it, after
 * which a grid of bottle buttons appears. Picking a bottle jumps it out, hides the grid and ends
 * with a score, bell and sounds. Progress is carried by which button has loopJumping and an
 * enabled tk2dButton: SelectedFood passes both to the next button, so ingredients go on strictly
 * in order.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Food3 : MonoBehaviour
{
	public static Food3 instance;

	/// <summary>
	/// BurgrItem and Bottle are indexed by the 1-based button number, so SelectedFood and
	/// SelectedBottle never read element 0.
	/// </summary>
	public GameObject[] BurgrItem;
	public Sprite[] Bottle;
	public GameObject _refBottle;

	public GameObject Grid,FoodBtnParent,BurgrParent,TransparentLayer;

	public int ActiveFoodItem;
	// Use this for initialization
	void Start ()
	{
		instance = this;
		StartCoroutine(StartEffect());
	}
	IEnumerator StartEffect()
	{
		// The burger base slides to its local origin after a one-second delay while the buttons
		// grow.
		iTween.MoveTo(BurgrParent, iTween.Hash("x", 0f, "y", 0f, "time", 1f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		// Only the first button (child 0) is armed here; the rest grow in but are not enabled by
		// this code.
		AddEffectandActiveFood(0);
		for(int i=0;i<FoodBtnParent.transform.childCount;i++)
		{
			iTween.ScaleTo(FoodBtnParent.transform.GetChild(i).gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.spring, "oncomplete", string.Empty, "oncompletetarget", gameObject));
			yield return new WaitForSeconds(0.3f);
			GameObject.Find("item").GetComponent<AudioSource>().Play();
		}
	}

	void AddEffectandActiveFood(int no)
	{
		FoodBtnParent.transform.GetChild(no).gameObject.AddComponent<loopJumping>();
		FoodBtnParent.transform.GetChild(no).gameObject.GetComponent<tk2dButton>().enabled=true;
	}

	/// <summary>
	/// no is the 1-based button number: no=2 clears child 1, moves BurgrItem[2] onto the burger and
	/// arms child 2, which is the third button.
	/// </summary>
	IEnumerator SelectedFood(int no)
	{
		Destroy(FoodBtnParent.transform.GetChild(no-1).gameObject.GetComponent<loopJumping>());
		FoodBtnParent.transform.GetChild(no-1).gameObject.GetComponent<tk2dButton>().enabled=false;

		// Reparenting first makes the ingredient follow BurgrParent when BurgrComplete later jumps
		// and scales it.
		BurgrItem[no].transform.parent=BurgrParent.transform;

		GameObject.Find("show").GetComponent<AudioSource>().Play();
		GameObject.Find("random" + Random.Range(1, 15)).GetComponent<AudioSource>().Play();
		// Button six is the last one, so there is no next button to arm.
		if(no!=6)
		{
			FoodBtnParent.transform.GetChild(no).gameObject.GetComponent<tk2dButton>().enabled=true;
			AddEffectandActiveFood(no);
		}


		if(no==1)
		{
			// The DOJump targets are world positions with rising y values, which is what stacks
			// the layers.
			BurgrItem[no].transform.DOJump(new Vector3(-0.200f,-0.06960014f,0), 2, 1, 1, false);
		}
		if(no==2)
		{
			BurgrItem[no].transform.DOJump(new Vector3(-0.168f,-0.01200014f,0), 2, 1, 1, false);
		}
		if(no==3)
		{
			BurgrItem[no].transform.DOJump(new Vector3(-0.168f,0.05359986f,0), 2, 1, 1, false);
		}
		if(no==4)
		{
			BurgrItem[no].transform.DOJump(new Vector3(-0.136f,0.1015999f,0), 2, 1, 1, false);
		}
		if(no==5)
		{
			BurgrItem[no].transform.DOJump(new Vector3(-0.1328f,0.2007999f,0), 2, 1, 1, false);
		}
		if (no==6)
		{
			// The top piece uses iTween so that its oncomplete can start BurgrComplete.
			iTween.MoveTo(BurgrItem[no], iTween.Hash("x", -0.17f, "y", 0.46f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "BurgrComplete", "oncompletetarget", gameObject));
		}
		yield return new WaitForSeconds(0.8f);
		GameObject.Find("taskcomplt").transform.position = BurgrParent.transform.position;
		GameObject.Find("taskcomplt").GetComponent<ParticleSystem>().Play();
	}
	IEnumerator BurgrComplete()
	{

		BurgrParent.transform.DOJump(new Vector3(4.71f,0,0), 1, 1, 1, false);
		yield return new WaitForSeconds(0.2f);
		// GridEffect starts only after the burger has shrunk to 0.8.
		iTween.ScaleTo(BurgrParent, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 1f, "easetype", iTween.EaseType.spring, "oncomplete", "GridEffect", "oncompletetarget", gameObject));
	}
	IEnumerator GridEffect()
	{
		iTween.MoveTo(Grid, iTween.Hash("x", 0f, "y", -2.44f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		yield return new WaitForSeconds(0.2f);
		TransparentLayer.SetActive(true);
		yield return new WaitForSeconds(1);
		for(int i=0;i<Grid.transform.childCount;i++)
		{
			iTween.ScaleTo(Grid.transform.GetChild(i).gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.spring, "oncomplete", string.Empty, "oncompletetarget", gameObject));
			Grid.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = true;
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("item").GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// no is 1-based: no=1 places the bottle at child 0's local position and shows Bottle[1].
	/// </summary>
	IEnumerator SelectedBottle(int no)
	{
		_refBottle.transform.localPosition=Grid.transform.GetChild(no-1).transform.localPosition;
		_refBottle.GetComponent<SpriteRenderer>().sprite = Bottle[no];
		yield return new WaitForSeconds(0.2f);
		// The bottle becomes visible only after its position and sprite are set.
		_refBottle.GetComponent<SpriteRenderer>().enabled = true;
		_refBottle.transform.DOJump(new Vector3(5.44f, -0.27f,0), 1, 1, 1, false);

		yield return new WaitForSeconds(0.5f);


		// Hides children from index 6 down to 0, but only when Grid has at least seven children,
		// because the bound check ends the loop on its first failure.
		for(int i=6;i>-1 && i<Grid.transform.childCount;i--)
		{
			iTween.ScaleTo(Grid.transform.GetChild(i).gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.easeInBack, "oncomplete", string.Empty, "oncompletetarget", gameObject));
			Grid.transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = false;
			yield return new WaitForSeconds(0.3f);
			GameObject.Find("item").GetComponent<AudioSource>().Play();
		}
		yield return new WaitForSeconds(0.5f);
		TransparentLayer.SetActive(false);
		iTween.MoveTo(Grid, iTween.Hash("x", 0f, "y", -5f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		// BellComes waits two seconds before the score, so the grid has finished sliding away by
		// then.
		StartCoroutine(BellComes());
	}

	public IEnumerator BellComes()
	{
		yield return new WaitForSeconds(2);
		print("SceneComplete");
		ScoreHandling.instance.AddScore(10,BurgrParent.transform);
		GameObject.Find("BellParent").transform.DOLocalJump(new Vector3(0, 0, 0), 1, 1, 1, false);
		yield return new WaitForSeconds(0.8f);
		GameObject.Find("sceneend").GetComponent<ParticleSystem>().Play();
		GameObject.Find("random" + Random.Range(1, 15)).GetComponent<AudioSource>().Play();
		GameObject.Find("v" + Random.Range(1, 11)).GetComponent<AudioSource>().Play();
	}
	public void endscene()
	{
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
		GameManager.Instance.ActiveChars=0;
		SceneManager.LoadScene("Selection");
	}
	IEnumerator OnClickNext()
	{
		GameObject.Find("mid").transform.DOPunchRotation(new Vector3(0, 0, 10), 1, 3, 0.7f);
		yield return new WaitForSeconds(1);
		SceneManager.LoadScene("Selection");
	}
	void Update () {
		
	}
	
}
